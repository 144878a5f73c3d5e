/*
 * Exposes HTTP endpoints for RecargaValeTransporteItem records, each a thin pass-through to the
 * injected IRecargaValeTransporteItemServico. Every action follows the same order. It validates
 * model state via ValidadorModelState and stops with 400 and the error list on failure. It then
 * calls one service method and maps the result to a status code. Writes also pass the value from
 * AuthorizationManager.GetIdUsuarioLogado and turn a failed Result into 500 with
 * ListaRespostaErro. Besides a paged list, an unpaged list, a single read, an insert and a full
 * update, four PATCH routes each change one aspect of an item through a dedicated DTO and service
 * method.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Foco.Backend.DTOs.Interfaces.Servicos;
using ValriRex.Foco.Backend.DTOs.Ordenacoes;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.WebApi.Controllers
{

    /// <summary>
    /// [Authorize] at class level makes every action require an authenticated caller, and
    /// [controller] resolves to the class name without the Controller suffix, so all routes sit
    /// under api/RecargaValeTransporteItem.
    /// </summary>
    [Authorize]
    [Route("api/[controller]")]
    [ApiController]
    public class RecargaValeTransporteItemController : ControllerBase
    {
        /// <summary>
        /// Set once by the constructor and used by every action; nothing else assigns it.
        /// </summary>
        private IRecargaValeTransporteItemServico _recargaValeTransporteItemServico;

        /// <summary>
        /// ASP.NET Core supplies the service from its dependency injection container; the
        /// controller neither creates nor disposes it.
        /// </summary>
        public RecargaValeTransporteItemController(IRecargaValeTransporteItemServico recargaValeTransporteItemServico)
        {
            this._recargaValeTransporteItemServico = recargaValeTransporteItemServico;
        }

        /// <summary>
        /// Listar todos os itens da recarga de vale-transporte.
        /// </summary>
        [HttpGet]
        [ProducesDefaultResponseType(typeof(RespostaPaginada<ReadRecargaValeTransporteItemDto>))]
        public IActionResult Get([FromQuery] RecargaValeTransporteItemFiltro filtro, [FromQuery] PaginacaoFiltroDto paginacaoFiltro, [FromQuery] RecargaValeTransporteItemOrdenacao ordenacao)
        {
            // ValidarModelState receives the whole controller and returns a Result. When IsSucesso
            // is false the action stops here with 400 and ListaRespostaErro, so the service is not
            // called. Every action below repeats this guard first.
            Result result = ValidadorModelState.ValidarModelState(this);
            if (!result.IsSucesso)
            {
                return BadRequest(result.ListaRespostaErro);
            }

            // Filter, pagination and ordering are forwarded unchanged, and the whole
            // RespostaPaginada wrapper is returned, unlike GetTodos, which unwraps it.
            RespostaPaginada<ReadRecargaValeTransporteItemDto> respostaPaginada = _recargaValeTransporteItemServico.Get(filtro, paginacaoFiltro, ordenacao);

            return Ok(respostaPaginada);
        }

        /// <summary>
        /// Listar todos os itens da recarga de vale-transporte.
        /// </summary>
        [HttpGet("todos")]
        [ProducesDefaultResponseType(typeof(RespostaPaginada<ReadRecargaValeTransporteItemDto>))]
        public IActionResult GetTodos([FromQuery] RecargaValeTransporteItemFiltro filtro, [FromQuery] PaginacaoFiltroDto paginacaoFiltro, [FromQuery] RecargaValeTransporteItemOrdenacao ordenacao)
        {
            Result result = ValidadorModelState.ValidarModelState(this);
            if (!result.IsSucesso)
            {
                return BadRequest(result.ListaRespostaErro);
            }

            RespostaPaginada<ReadRecargaValeTransporteItemDto> respostaPaginada = _recargaValeTransporteItemServico.Get(filtro, null, ordenacao);

            return Ok(respostaPaginada.ListaOutputDto);
        }

        /// <summary>
        /// Selecionar um item da recarga de vale-transporte pelo IdRecargaItem.
        /// </summary>
        [HttpGet("{id}")]
        [ProducesDefaultResponseType(typeof(ReadRecargaValeTransporteItemDto))]
        public IActionResult GetById(int id)
        {
            Result result = ValidadorModelState.ValidarModelState(this);
            if (!result.IsSucesso)
            {
                return BadRequest(result.ListaRespostaErro);
            }

            ReadRecargaValeTransporteItemDto readRecargaValeTransporteItemDto = _recargaValeTransporteItemServico.GetById(id);

            // When the service returns null the response is 204 No Content with no body, not 404.
            if (readRecargaValeTransporteItemDto == null)
                return NoContent();

            return Ok(readRecargaValeTransporteItemDto);
        }

        /// <summary>
        /// Inserir item na recarga de vale-transporte.
        /// </summary>
        [HttpPost]
        [ProducesDefaultResponseType(typeof(ReadRecargaValeTransporteItemDto))]
        public IActionResult Insert([FromBody] CreateRecargaValeTransporteItemDto createRecargaValeTransporteItemDto)
        {
            Result result = ValidadorModelState.ValidarModelState(this);
            if (!result.IsSucesso)
            {
                return BadRequest(result.ListaRespostaErro);
            }

            // Besides the DTO, the service receives the value
            // AuthorizationManager.GetIdUsuarioLogado returns for this controller; every write
            // action below passes the same value.
            Result<ReadRecargaValeTransporteItemDto> resposta = _recargaValeTransporteItemServico.Insert(createRecargaValeTransporteItemDto, AuthorizationManager.GetIdUsuarioLogado(this));

            // Both conditions are needed for 201. A successful Result whose ValueDto is null falls
            // through to 500 just like a failed one, and in either case the body is
            // ListaRespostaErro.
            if (resposta.IsSucesso && resposta.ValueDto != null)
            {
                return StatusCode(StatusCodes.Status201Created, resposta.ValueDto);
            }

            return StatusCode(StatusCodes.Status500InternalServerError, resposta.ListaRespostaErro);
        }

        /// <summary>
        /// Atualizar item da recarga de vale-transporte.
        /// </summary>
        [HttpPut("{id}")]
        [ProducesDefaultResponseType(typeof(ReadRecargaValeTransporteItemDto))]
        public IActionResult Update(int id, [FromBody] UpdateRecargaValeTransporteItemDto updateRecargaValeTransporteItemDto)
        {
            Result result = ValidadorModelState.ValidarModelState(this);
            if (!result.IsSucesso)
            {
                return BadRequest(result.ListaRespostaErro);
            }

            Result<ReadRecargaValeTransporteItemDto> resposta =
                _recargaValeTransporteItemServico.Update(id, updateRecargaValeTransporteItemDto, AuthorizationManager.GetIdUsuarioLogado(this));

            // Unlike Insert, only IsSucesso is checked, so a success with a null ValueDto still
            // goes to Ok. Every failure, whatever its cause, is reported as 500.
            if (!resposta.IsSucesso)
            {
                return StatusCode(StatusCodes.Status500InternalServerError, resposta.ListaRespostaErro);
            }

            return Ok(resposta.ValueDto);
        }

        /// <summary>
        /// Atualizar margem dos itens da recarga de vale-transporte.
        /// </summary>
        [HttpPatch("margem/{id}")]
        [ProducesDefaultResponseType(typeof(ReadRecargaValeTransporteItemDto))]
        public IActionResult Update_Margem(int id, [FromBody] UpdateRecargaValeTransporteItemDto_Margem updateRecargaValeTransporteItemDto)
        {
            Result result = ValidadorModelState.ValidarModelState(this);
            if (!result.IsSucesso)
            {
                return BadRequest(result.ListaRespostaErro);
            }

            // Each PATCH route (margem, observacao, recarregado, saldo) takes the item id from the
            // path and a body DTO limited to that aspect. It then calls the service method with
            // the same suffix and handles the Result exactly as Update does.
            Result<ReadRecargaValeTransporteItemDto> resposta =
                _recargaValeTransporteItemServico.Update_Margem(id, updateRecargaValeTransporteItemDto, AuthorizationManager.GetIdUsuarioLogado(this));

            if (!resposta.IsSucesso)
            {
                return StatusCode(StatusCodes.Status500InternalServerError, resposta.ListaRespostaErro);
            }

            return Ok(resposta.ValueDto);
        }

        /// <summary>
        /// Atualizar observação dos itens da recarga de vale-transporte.
        /// </summary>
        [HttpPatch("observacao/{id}")]
        [ProducesDefaultResponseType(typeof(ReadRecargaValeTransporteItemDto))]
        public IActionResult Update_Observacao(int id, [FromBody] UpdateRecargaValeTransporteItemDto_Observacao updateRecargaValeTransporteItemDto)
        {
            Result result = ValidadorModelState.ValidarModelState(this);
            if (!result.IsSucesso)
            {
                return BadRequest(result.ListaRespostaErro);
            }

            // Same flow as Update_Margem; only the body type and the service method differ.
            Result<ReadRecargaValeTransporteItemDto> resposta =
                _recargaValeTransporteItemServico.Update_Observacao(id, updateRecargaValeTransporteItemDto, AuthorizationManager.GetIdUsuarioLogado(this));

            if (!resposta.IsSucesso)
            {
                return StatusCode(StatusCodes.Status500InternalServerError, resposta.ListaRespostaErro);
            }

            return Ok(resposta.ValueDto);
        }

        /// <summary>
        /// Atualizar informação de que a pessoa foi recarregada dos itens da recarga de vale-transporte.
        /// </summary>
        [HttpPatch("recarregado/{id}")]
        [ProducesDefaultResponseType(typeof(ReadRecargaValeTransporteItemDto))]
        public IActionResult Update_Recarregado(int id, [FromBody] UpdateRecargaValeTransporteItemDto_Recarregado updateRecargaValeTransporteItemDto)
        {
            Result result = ValidadorModelState.ValidarModelState(this);
            if (!result.IsSucesso)
            {
                return BadRequest(result.ListaRespostaErro);
            }

            // The body binds to UpdateRecargaValeTransporteItemDto_Recarregado and goes to
            // Update_Recarregado with the same id and user value.
            Result<ReadRecargaValeTransporteItemDto> resposta =
                _recargaValeTransporteItemServico.Update_Recarregado(id, updateRecargaValeTransporteItemDto, AuthorizationManager.GetIdUsuarioLogado(this));

            if (!resposta.IsSucesso)
            {
                return StatusCode(StatusCodes.Status500InternalServerError, resposta.ListaRespostaErro);
            }

            return Ok(resposta.ValueDto);
        }

        /// <summary>
        /// Atualizar saldo dos itens da recarga de vale-transporte.
        /// </summary>
        [HttpPatch("saldo/{id}")]
        [ProducesDefaultResponseType(typeof(ReadRecargaValeTransporteItemDto))]
        public IActionResult Update_Saldo(int id, [FromBody] UpdateRecargaValeTransporteItemDto_Saldo updateRecargaValeTransporteItemDto)
        {
            Result result = ValidadorModelState.ValidarModelState(this);
            if (!result.IsSucesso)
            {
                return BadRequest(result.ListaRespostaErro);
            }

            Result<ReadRecargaValeTransporteItemDto> resposta =
                _recargaValeTransporteItemServico.Update_Saldo(id, updateRecargaValeTransporteItemDto, AuthorizationManager.GetIdUsuarioLogado(this));

            // Closes the PATCH set. Failure maps to 500 with the service's error list, and success
            // maps to 200 with ValueDto.
            if (!resposta.IsSucesso)
            {
                return StatusCode(StatusCodes.Status500InternalServerError, resposta.ListaRespostaErro);
            }

            return Ok(resposta.ValueDto);
        }
    }
}
