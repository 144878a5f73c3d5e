/*
 * Provides paginated and unpaginated listing, lookup by id, insert and update of cargo records
 * through ICargoServico. Each action validates model state first and answers 400 with the
 * validator's errors. It then delegates to the service and maps the returned Result to a status
 * code: 201 or 200 on success, 204 when a lookup returns null, and 500 with ListaRespostaErro
 * otherwise. Writes also pass the value from AuthorizationManager.GetIdUsuarioLogado to the
 * service.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Foco.Backend.DTOs.Interfaces.Servicos;
using ValriRex.Foco.Backend.DTOs.Ordenacoes;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.WebApi.Controllers
{
    [Authorize]
    [Route("api/[controller]")]
    [ApiController]
    public class CargoController : ControllerBase
    {
        /// <summary>
        /// Set only by the constructor and shared by every action.
        /// </summary>
        private ICargoServico _cargoServico;
        public CargoController(ICargoServico cargoServico)
        {
            _cargoServico = cargoServico;
        }

        /// <summary>
        /// Retorna a lista de cargos paginada
        /// </summary>
        /// <param name="filtro"></param>
        /// <param name="paginaFiltro"></param>
        /// <returns></returns>
        [HttpGet]
        public IActionResult Get([FromQuery] CargoFiltro? filtro, [FromQuery] PaginacaoFiltroDto? paginaFiltro)
        {
            var responseValidModelState = ValidadorModelState.ValidarModelState(this);
            if (!responseValidModelState.IsSucesso)
            {
                return BadRequest(responseValidModelState.ListaRespostaErro);
            }
            
            // A new CargoOrdenacao with its default values is always sent, because this action
            // takes no ordering from the query string; GetTodos passes null instead.
            CargoOrdenacao cargoOrdenacao = new CargoOrdenacao();
            var responsePaginada = _cargoServico.Get(filtro, paginaFiltro, cargoOrdenacao);

            return Ok(responsePaginada);
        }

        /// <summary>
        /// Retorna a lista de cargos não paginada
        /// </summary>
        /// <param name="filtro"></param>
        /// <returns></returns>
        [HttpGet("todos")]
        public IActionResult GetTodos([FromQuery] CargoFiltro? filtro)
        {
            var responseValidModelState = ValidadorModelState.ValidarModelState(this);
            if (!responseValidModelState.IsSucesso)
            {
                return BadRequest(responseValidModelState.ListaRespostaErro);
            }

            // Paging and ordering are both null, and only ListaOutputDto is returned, so the
            // client gets a bare list rather than the paginated wrapper that Get returns.
            var listaResponse = _cargoServico.Get(filtro, null, null);

            return Ok(listaResponse.ListaOutputDto);
        }

        /// <summary>
        /// Retorna um cargo pelo Id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpGet("{id}")]
        public IActionResult GetById(int id)
        {
            var responseValidModelState = ValidadorModelState.ValidarModelState(this);
            if (!responseValidModelState.IsSucesso)
            {
                return BadRequest(responseValidModelState.ListaRespostaErro);
            }

            ReadCargoDto readCargoDto = _cargoServico.GetById(id);
            // A null lookup is answered with 204 No Content, not 404.
            if (readCargoDto == null)
            {
                return NoContent();
            }

            return Ok(readCargoDto);
        }

        /// <summary>
        /// Insere um novo cargo
        /// </summary>
        /// <param name="createCargoDto"></param>
        /// <returns></returns>
        /// <response code="201">Sucesso. Registro inserido retornado</response>
        /// <response code="400">Parâmetros em formato inválido</response>
        /// <response code="500">Erro interno. Consulte a mensagem para mais informações</response>
        [HttpPost]
        public IActionResult Post([FromBody] CreateCargoDto createCargoDto)
        {
            var responseValidModelState = ValidadorModelState.ValidarModelState(this);
            if (!responseValidModelState.IsSucesso)
            {
                return BadRequest(responseValidModelState.ListaRespostaErro);
            }

            var responseInsert = _cargoServico.Insert(createCargoDto, AuthorizationManager.GetIdUsuarioLogado(this));
            // Success needs both IsSucesso and a non-null ValueDto; a true flag with no DTO still
            // falls through to 500.
            if (responseInsert.IsSucesso && responseInsert.ValueDto != null)
            {
                // StatusCode(201, ...) sends the created DTO without a Location header, unlike
                // DepartamentoController.Post, which uses CreatedAtAction.
                return StatusCode(StatusCodes.Status201Created, responseInsert.ValueDto);
            }
            else
            {
                return StatusCode(StatusCodes.Status500InternalServerError, responseInsert.ListaRespostaErro);
            }
        }

        /// <summary>
        /// Altera um cargo existente
        /// </summary>
        /// <param name="id"></param>
        /// <param name="updateCargoDto"></param>
        /// <returns></returns>
        /// <response code="400">Parâmetros em formato inválido</response>
        /// <response code="200">Sucesso. Registro alterado</response>
        /// <response code="500">Erro interno. Consulte a mensagem para mais informações</response>
        [HttpPut("{id}")]
        public IActionResult Put(int id, [FromBody] UpdateCargoDto updateCargoDto)
        {
            var responseValidModelState = ValidadorModelState.ValidarModelState(this);
            if (!responseValidModelState.IsSucesso)
            {
                return BadRequest(responseValidModelState.ListaRespostaErro);
            }

            // The route id is passed separately from the body, as the first argument of Update.
            var responseUpdate = _cargoServico.Update(id, updateCargoDto, AuthorizationManager.GetIdUsuarioLogado(this));
            if (!responseUpdate.IsSucesso)
            {
                return StatusCode(StatusCodes.Status500InternalServerError, responseUpdate.ListaRespostaErro);
            }
            else
            {
                // Only IsSucesso is checked, so success returns 200 with whatever ValueDto holds.
                return Ok(responseUpdate.ValueDto);
            }
        }
    }
}
