using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Foco.Backend.DTOs.Interfaces.Servicos;
using ValriRex.Foco.Backend.DTOs.Ordenacoes;
using System.Collections.Generic;

namespace ValriRex.Foco.Backend.WebApi.Controllers
{
    /// <summary>
    /// Every action needs a signed-in user, and every write passes that user's id to the service so
    /// the change is recorded against them.
    /// </summary>
    [Authorize]
    [Route("api/[controller]")]
    [ApiController]
    public class FuncionarioFeriasController : ControllerBase
    {
        #region Atributos

        private readonly IFuncionarioFeriasServico _funcionarioFeriasServico;

        #endregion

        #region Construtor

        /// <summary>
        /// Construtor da classe.
        /// </summary>
        public FuncionarioFeriasController(IFuncionarioFeriasServico funcionarioFeriasServico)
        {
            _funcionarioFeriasServico = funcionarioFeriasServico;
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Busca uma lista de funcionários ferias de acordo com os parâmetros de entrada.
        /// </summary>
        /// <param name="feriasFiltro">Objeto com algumas propriedades para filtro da lista de ferias.</param>
        /// <param name="feriasOrdenacao">Objeto com as propriedades de ordenação.</param>
        /// <returns>Lista de funcionários ferias.</returns>
        [HttpGet]
        [ProducesDefaultResponseType(typeof(Utilitarios.Backend.Funcoes.RespostaPaginada<ReadFuncionarioFeriasDto>))]
        public IActionResult Get([FromQuery] FuncionarioFeriasFiltro feriasFiltro, [FromQuery] PaginacaoFiltroDto paginacaoFiltroDto, [FromQuery] FuncionarioFeriasOrdenacao feriasOrdenacao)
        {
            var resultValidacaoModelState = Utilitarios.Backend.Funcoes.ValidadorModelState.ValidarModelState(this);
            if (!resultValidacaoModelState.IsSucesso)
                return BadRequest(resultValidacaoModelState.ListaRespostaErro);

            // The service returns a paged response; the same call with a null paging object is
            // used by GetTodos to fetch every row.
            var respostaPaginada = _funcionarioFeriasServico.Get(feriasFiltro, paginacaoFiltroDto, feriasOrdenacao);

            return Ok(respostaPaginada);
        }

        /// <summary>
        /// Busca todos os funcionários férias de acordo com os parâmetros de entrada.
        /// </summary>
        /// <param name="filtro">Objeto com filtros possíveis.</param>
        /// <param name="ordenacao">Objeto com o campo da busca que será ordenado e o tipo de ordenação.</param>
        /// <returns>Retorna uma lista com os funcionários férias.</returns>
        [HttpGet("todos")]
        [ProducesDefaultResponseType(typeof(IEnumerable<ReadFuncionarioFeriasDto>))]
        public IActionResult GetTodos([FromQuery] FuncionarioFeriasFiltro filtro, [FromQuery] FuncionarioFeriasOrdenacao ordenacao)
        {
            // The same model-state check runs first in every action, so a malformed query or body
            // returns 400 before the service is reached.
            var resultValidacaoModelState = Utilitarios.Backend.Funcoes.ValidadorModelState.ValidarModelState(this);
            if (!resultValidacaoModelState.IsSucesso)
                return BadRequest(resultValidacaoModelState.ListaRespostaErro);

            // With no sort given, the full list is sorted in descending order; the paged Get
            // passes its sort object on unchanged.
            if (ordenacao == null)
                ordenacao = new FuncionarioFeriasOrdenacao { IsDecrescente = true };

            // Passing null instead of a paging object asks the service for all matching rows, and
            // only the list inside the paged response is returned.
            var respostaPaginada = _funcionarioFeriasServico.Get(filtro, null, ordenacao); 

            return Ok(respostaPaginada.ListaOutputDto);
        }

        /// <summary>
        /// Retorna o funcionario ferias pelo id.
        /// </summary>
        /// <param name="idFerias">Id do funcionario ferias que será consultado.</param>
        /// <returns>Funcionario ferias consultado por ID</returns>
        [HttpGet("{idFerias}")]
        [ProducesDefaultResponseType(typeof(ReadFuncionarioFeriasDto))]
        public IActionResult GetByIdFerias(int idFerias)
        {
            var resultValidacaoModelState = Utilitarios.Backend.Funcoes.ValidadorModelState.ValidarModelState(this);
            if (!resultValidacaoModelState.IsSucesso)
                return BadRequest(resultValidacaoModelState.ListaRespostaErro);

            var readfuncionarioFerias = _funcionarioFeriasServico.GetById(idFerias);

            // A missing vacation record answers 204 No Content rather than 404, so clients must
            // treat an empty response as "not found".
            if (readfuncionarioFerias == null)
                return NoContent();

            return Ok(readfuncionarioFerias);
        }

        /// <summary>
        /// Insere um novo FuncionarioFerias(FERIAS DO FUNCIONARIO).
        /// </summary>
        /// <param name="createFuncionarioFeriasDto">Dto com os campos de inserção.<param>
        /// <returns>Retorna o funcionario ferias inserido</returns>
        [HttpPost]
        [ProducesDefaultResponseType(typeof(Utilitarios.Backend.Funcoes.Result<ReadFuncionarioFeriasDto>))]
        public IActionResult Post([FromBody] CreateFuncionarioFeriasDto createFuncionarioFeriasDto)
        {
            var resultValidacaoModelState = Utilitarios.Backend.Funcoes.ValidadorModelState.ValidarModelState(this);
            if (!resultValidacaoModelState.IsSucesso)
                return BadRequest(resultValidacaoModelState.ListaRespostaErro);

            // The signed-in user's id is read from this controller's request and handed to the
            // service to record who made the change.
            var result = _funcionarioFeriasServico.Insert(createFuncionarioFeriasDto, AuthorizationManager.GetIdUsuarioLogado(this));

            // A 201 requires both success and a returned DTO; a successful result with no DTO is
            // still answered with 500.
            if (result.IsSucesso && result.ValueDto != null)
                return StatusCode(StatusCodes.Status201Created, result.ValueDto);
            else
                return StatusCode(StatusCodes.Status500InternalServerError, result.ListaRespostaErro);
        }

        /// <summary>
        /// Atualiza um FuncionarioFerias(FERIAS DO FUNCIONARIO).
        /// </summary>
        /// <param name="idFerias">Código do FuncionarioFerias</param>
        /// <param name="updateFuncionarioFeriasDto">Dto com os campos de edição.</param>
        /// <returns>Retorna o funcionario ferias atualizado. OBS.: Caso o ID passado no PUT pela rota seja diferente do atributo ID do DTO, o ID da rota será considerado e o do DTO terá seu valor ajustado.</returns>
        [HttpPut("{idFerias}")]
        [ProducesDefaultResponseType(typeof(ReadFuncionarioFeriasDto))]
        public IActionResult Put(int idFerias, [FromBody] UpdateFuncionarioFeriasDto updateFuncionarioFeriasDto)
        {
            var resultValidacaoModelState = Utilitarios.Backend.Funcoes.ValidadorModelState.ValidarModelState(this);
            if (!resultValidacaoModelState.IsSucesso)
                return BadRequest(resultValidacaoModelState.ListaRespostaErro);

            // The route id is the one passed to the service, so the route decides which record is
            // updated.
            var result = _funcionarioFeriasServico.Update(idFerias, updateFuncionarioFeriasDto, AuthorizationManager.GetIdUsuarioLogado(this));

            // Any service failure, validation failures included, is reported as 500 with the
            // service's error list.
            if (!result.IsSucesso)
                return StatusCode(StatusCodes.Status500InternalServerError, result.ListaRespostaErro);

            return Ok(result.ValueDto);
        }

        /// <summary>
        /// Exclui um Funcionario Ferias(FERIAS DO FUNCIONARIO).
        /// </summary>
        /// <param name="idFerias">Código do FuncionarioFerias</param>
        /// <returns>Status 204 caso obtenha sucesso na exclusão. Status 500 e a lista de erro, caso contrário.</returns>
        [HttpDelete("{idFerias}")]
        public IActionResult Delete(int idFerias)
        {
            var resultValidacaoModelState = Utilitarios.Backend.Funcoes.ValidadorModelState.ValidarModelState(this);
            if (!resultValidacaoModelState.IsSucesso)
                return BadRequest(resultValidacaoModelState.ListaRespostaErro);

            var result = _funcionarioFeriasServico.Delete(idFerias, AuthorizationManager.GetIdUsuarioLogado(this));

            if (!result.IsSucesso)
                return StatusCode(StatusCodes.Status500InternalServerError, result.ListaRespostaErro);
            else
                return NoContent();
        }

        #endregion
    }
}
