/*
 * Serves an employee's dependents under api/FuncionarioDependente for authorized callers,
 * delegating to IFuncionarioDependenteServico. Every action validates model state first and
 * answers 400 with the validator's error list on failure. The paginated read forwards client
 * filter, paging and ordering, while the full-list read fixes the ordering and drops paging.
 * Create and update pass the logged-in user's id to the service and map a failed result to 500.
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
    public class FuncionarioDependenteController : ControllerBase
    {
        /// <summary>
        /// Readonly, so the injected service cannot be swapped after construction.
        /// </summary>
        private readonly IFuncionarioDependenteServico _funcionarioDependenteServico;

        public FuncionarioDependenteController(IFuncionarioDependenteServico funcionarioDependenteServico)
        {
            _funcionarioDependenteServico = funcionarioDependenteServico;
        }

        [HttpGet]
        [ProducesDefaultResponseType(typeof(RespostaPaginada<ReadFuncionarioDependenteDto>))]
        public IActionResult Get([FromQuery] FuncionarioDependenteFiltro dependenteFiltro, [FromQuery] PaginacaoFiltroDto paginacaoFiltroDto, [FromQuery] FuncionarioDependenteOrdenacao dependenteOrdenacao)
        {
            // Runs before the service so invalid query values come back as 400 rather than
            // reaching the query.
            var resultadoModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultadoModelState.IsSucesso) return BadRequest(resultadoModelState.ListaRespostaErro);
            // The whole RespostaPaginada is returned, including whatever paging data the service
            // fills in.
            var listaDependentes = _funcionarioDependenteServico.Get(dependenteFiltro, paginacaoFiltroDto, dependenteOrdenacao);
            return Ok(listaDependentes);
        }
        [HttpGet("todos")]
        [ProducesDefaultResponseType(typeof(IEnumerable<ReadFuncionarioDependenteDto>))]
        public IActionResult GetTodos([FromQuery] FuncionarioDependenteFiltro dependenteFiltro)
        {
            var resultadoModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultadoModelState.IsSucesso) return BadRequest(resultadoModelState.ListaRespostaErro);
            // The client cannot choose an order on this route; a freshly constructed ordering with
            // its default values is always used.
            var ordenacao = new FuncionarioDependenteOrdenacao();
            // Null paging plus the fixed ordering; only ListaOutputDto is sent back, without the
            // paging wrapper.
            var listaDependentes = _funcionarioDependenteServico.Get(dependenteFiltro, null, ordenacao);
            return Ok(listaDependentes.ListaOutputDto);
        }

        [HttpGet("{idDependente}")]
        [ProducesDefaultResponseType(typeof(ReadFuncionarioDependenteDto))]
        public IActionResult GetById(int idDependente)
        {
            var resultadoModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultadoModelState.IsSucesso) return BadRequest(resultadoModelState.ListaRespostaErro);
            ReadFuncionarioDependenteDto dependente = _funcionarioDependenteServico.GetById(idDependente);
            // A missing dependent yields 204 No Content with no body.
            if (dependente == null) return NoContent();
            return Ok(dependente);
        }

        /// <summary>
        /// The DTO parameter has no [FromBody], but [ApiController] infers body binding for a
        /// complex type, so this behaves like the other POST actions.
        /// </summary>
        [HttpPost]
        [ProducesDefaultResponseType(typeof(ReadFuncionarioDependenteDto))]
        public IActionResult Post(CreateFuncionarioDependenteDto funcionarioDependenteDto)
        {
            var resultadoModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultadoModelState.IsSucesso) return BadRequest(resultadoModelState.ListaRespostaErro);
            var dependente = _funcionarioDependenteServico.Insert(funcionarioDependenteDto, AuthorizationManager.GetIdUsuarioLogado(this));
            // 500 is returned both for a reported failure and for a success without a ValueDto.
            if (!dependente.IsSucesso || dependente.ValueDto == null) return StatusCode(StatusCodes.Status500InternalServerError, dependente.ListaRespostaErro);

            // 201 Created is sent with the DTO as body and no Location header.
            return StatusCode(StatusCodes.Status201Created, dependente.ValueDto);
        }

        /// <summary>
        /// As with Post, the update DTO is read from the body by [ApiController] inference; the id
        /// comes from the route.
        /// </summary>
        [HttpPut("{idDependente}")]
        [ProducesDefaultResponseType(typeof(ReadFuncionarioDependenteDto))]
        public IActionResult Put(int idDependente, UpdateFuncionarioDependenteDto funcionarioDependenteDto)
        {
            var resultadoModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultadoModelState.IsSucesso) return BadRequest(resultadoModelState.ListaRespostaErro);

            var resultadoDependente = _funcionarioDependenteServico.Update(idDependente, funcionarioDependenteDto, AuthorizationManager.GetIdUsuarioLogado(this));

            // Only IsSucesso decides between 500 and 200 here.
            if (!resultadoDependente.IsSucesso) return StatusCode(StatusCodes.Status500InternalServerError, resultadoDependente.ListaRespostaErro);

            return Ok(resultadoDependente.ValueDto);
        }
    }
}
