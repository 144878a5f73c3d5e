/*
 * Serves employee records over HTTP under api/Funcionario and requires an authorized caller. Each
 * action first checks the controller's model state through ValidadorModelState and returns 400
 * with its error list if that check fails. Only after that does it hand the filter, paging,
 * ordering, id or DTO to IFuncionarioServico. Reads return a paginated response, a bare list, or
 * one detail DTO (204 when the service finds nothing). Writes also pass the logged-in user's id
 * from AuthorizationManager, and a failed service result is turned into a 500 carrying the
 * service's error list.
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
    public class FuncionarioController : ControllerBase
    {
        /// <summary>
        /// Assigned once in the constructor from the injected service and shared by every action of
        /// the request.
        /// </summary>
        private IFuncionarioServico _funcionarioServico;

        public FuncionarioController(IFuncionarioServico funcionarioServico)
        {
            _funcionarioServico = funcionarioServico;
        }

        [HttpGet]
        [ProducesDefaultResponseType(typeof(RespostaPaginada<ReadFuncionarioDto>))]
        public IActionResult Get([FromQuery] FuncionarioFiltro funcionarioFiltro, [FromQuery] PaginacaoFiltroDto paginacaoFiltroDto, [FromQuery] FuncionarioOrdenacao funcionarioOrdenacao)
        {
            // Validation runs before any service call, so a request that fails binding or
            // validation never reaches IFuncionarioServico.
            var resultadoModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultadoModelState.IsSucesso) return BadRequest(resultadoModelState.ListaRespostaErro);
            // Filter, paging and ordering are forwarded unchanged, so the service decides how to
            // page and sort the RespostaPaginada it returns.
            RespostaPaginada<ReadFuncionarioDto> listaFuncionarios = _funcionarioServico.Get(funcionarioFiltro, paginacaoFiltroDto, funcionarioOrdenacao);
            return Ok(listaFuncionarios);
        }

        [HttpGet("todos")]
        [ProducesDefaultResponseType(typeof(List<ReadFuncionarioDto>))]
        public IActionResult GetTodos([FromQuery] FuncionarioFiltro filtro, [FromQuery] FuncionarioOrdenacao ordenacao)
        {
            var resultadoModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultadoModelState.IsSucesso) return BadRequest(resultadoModelState.ListaRespostaErro);
            // Passes null for the paging argument and returns only ListaOutputDto, so the client
            // gets a plain list without the paging data that RespostaPaginada carries.
            var resposta = _funcionarioServico.Get(filtro, null, ordenacao);
            return Ok(resposta.ListaOutputDto);
        }

        [HttpGet("{id}")]
        [ProducesDefaultResponseType(typeof(ReadFuncionarioDetalhesDto))]
        public IActionResult GetById(int id)
        {
            var resultadoModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultadoModelState.IsSucesso) return BadRequest(resultadoModelState.ListaRespostaErro);
            ReadFuncionarioDetalhesDto funcionario = _funcionarioServico.GetById(id);
            // A null from the service means no match and is answered with 204 No Content, not 404.
            if (funcionario == null) return NoContent();
            return Ok(funcionario);
        }

        [HttpPost]
        [ProducesDefaultResponseType(typeof(ReadFuncionarioDetalhesDto))]
        public IActionResult Post([FromBody] CreateFuncionarioDto createFuncionarioDto)
        {
            var resultadoModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultadoModelState.IsSucesso) return BadRequest(resultadoModelState.ListaRespostaErro);
            // The id of the logged-in user is read from the controller context and passed with the
            // DTO to the service.
            var funcionario = _funcionarioServico.Insert(createFuncionarioDto, AuthorizationManager.GetIdUsuarioLogado(this));
            // A result that reports success but has a null ValueDto is also treated as a server
            // error, so a 201 always carries a body.
            if (!funcionario.IsSucesso || funcionario.ValueDto == null) return StatusCode(StatusCodes.Status500InternalServerError, funcionario.ListaRespostaErro);
            // Uses a plain status code rather than CreatedAtAction, so no Location header is sent.
            return StatusCode(StatusCodes.Status201Created, funcionario.ValueDto);
        }

        [HttpPut("{id}")]
        [ProducesDefaultResponseType(typeof(ReadFuncionarioDetalhesDto))]
        public IActionResult Put(int id, [FromBody] CreateFuncionarioDto createFuncionarioDto)
        {
            var resultadoModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultadoModelState.IsSucesso) return BadRequest(resultadoModelState.ListaRespostaErro);
            // The route id names the record, and the body reuses the creation DTO for the new
            // values.
            var resultadoFuncionario = _funcionarioServico.Update(id, createFuncionarioDto, AuthorizationManager.GetIdUsuarioLogado(this));

            // Only IsSucesso is checked here; unlike Post, a null ValueDto still goes on to the Ok
            // response.
            if (!resultadoFuncionario.IsSucesso) return StatusCode(StatusCodes.Status500InternalServerError, resultadoFuncionario.ListaRespostaErro);

            return Ok(resultadoFuncionario.ValueDto);
        }

        [HttpPut("ativo/{id}")]
        [ProducesDefaultResponseType(typeof(ReadFuncionarioDetalhesDto))]
        public IActionResult PutUpdateAtivo(int id, [FromBody] UpdateAtivoFuncionarioDto updateAtivoFuncionarioDto)
        {
            var resultadoModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultadoModelState.IsSucesso) return BadRequest(resultadoModelState.ListaRespostaErro);
            // The UpdateAtivoFuncionarioDto argument picks a different Update overload than Put
            // does; the DTO's static type decides which service path runs.
            var resultadoFuncionario = _funcionarioServico.Update(id, updateAtivoFuncionarioDto, AuthorizationManager.GetIdUsuarioLogado(this));

            if (!resultadoFuncionario.IsSucesso) return StatusCode(StatusCodes.Status500InternalServerError, resultadoFuncionario.ListaRespostaErro);

            return Ok(resultadoFuncionario.ValueDto);
        }
    }

}
