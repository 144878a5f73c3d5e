/*
 * Provides list, lookup, create, update and delete endpoints for FuncionarioAfastamento records,
 * all delegating to IFuncionarioAfastamentoServico. Every action first checks model state and
 * returns 400 with ListaRespostaErro on failure, so the service only sees input that passed
 * validation. One service Get method serves both listings: paged with a PaginacaoFiltroDto, or
 * unpaged with null paging, where only its item list is returned. Writes carry the id from
 * AuthorizationManager.GetIdUsuarioLogado, and any unsuccessful service result becomes a 500
 * response.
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
    [Authorize]
    [Route("api/[controller]")]
    [ApiController]
    public class FuncionarioAfastamentoController : ControllerBase
    {
        /// <summary>
        /// Because it is readonly, it is assigned only in the constructor and then shared by every
        /// action.
        /// </summary>
        private readonly IFuncionarioAfastamentoServico _afastamentoServico;

        public FuncionarioAfastamentoController(IFuncionarioAfastamentoServico afastamentoServico)
        {
            _afastamentoServico = afastamentoServico;
        }

        [HttpGet]
        [ProducesDefaultResponseType(typeof(RespostaPaginada<ReadFuncionarioAfastamentoDto>))]
        public IActionResult Get([FromQuery] FuncionarioAfastamentoFiltro filtro, [FromQuery] PaginacaoFiltroDto paginacaoFiltro, [FromQuery] FuncionarioAfastamentoOrdenacao ordenacao)
        {
            var resultadoModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultadoModelState.IsSucesso)
            {
                return BadRequest(resultadoModelState.ListaRespostaErro);
            }
            

            var result = this._afastamentoServico.Get(filtro, paginacaoFiltro, ordenacao);

            return Ok(result);
        }

        /// <summary>
        /// Without paging: the service receives null paging and the ordering bound from the query.
        /// </summary>
        [HttpGet("todos")]
        public IActionResult GetTodos([FromQuery] FuncionarioAfastamentoFiltro filtro, [FromQuery] FuncionarioAfastamentoOrdenacao ordenacao)
        {
            var resultadoModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultadoModelState.IsSucesso)
            {
                return BadRequest(resultadoModelState.ListaRespostaErro);
            }


            // Because paging is null, the wrapper's pagination data is discarded and the response
            // is just the ListaOutputDto array.
            var result = this._afastamentoServico.Get(filtro, null, ordenacao);

            return Ok(result.ListaOutputDto);
        }

        /// <summary>
        /// The route parameter is named idAfastamento, so the template and the action argument must
        /// keep the same name for binding to work.
        /// </summary>
        [HttpGet("{idAfastamento}")]
        public IActionResult GetByIdAfastamento(int idAfastamento)
        {
            var resultadoModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultadoModelState.IsSucesso)
            {
                return BadRequest(resultadoModelState.ListaRespostaErro);
            }

            var result = this._afastamentoServico.GetByIdAfastamento(idAfastamento);

            // An unknown idAfastamento yields 204 No Content rather than 404.
            if (result == null)
            {
                return NoContent();
            }

            return Ok(result);
        }

        [HttpPost]
        public IActionResult Post([FromBody] CreateFuncionarioAfastamentoDto funcionarioAfastamentoDto)
        {
            var resultadoModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultadoModelState.IsSucesso)
            {
                return BadRequest(resultadoModelState.ListaRespostaErro);
            }

            var result = this._afastamentoServico.Insert(funcionarioAfastamentoDto, AuthorizationManager.GetIdUsuarioLogado(this));

            // 201 needs both a success flag and a non-null ValueDto; a success without a ValueDto
            // still falls through to 500.
            if (result.IsSucesso && result.ValueDto != null)
            {
                return StatusCode(StatusCodes.Status201Created, result.ValueDto);
            }

            return StatusCode(StatusCodes.Status500InternalServerError, result.ListaRespostaErro);
        }

        [HttpPut("{idAfastamento}")]
        public IActionResult Put(int idAfastamento, [FromBody] UpdateFuncionarioAfastamentoDto funcionarioAfastamentoDto)
        {
            var resultadoModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultadoModelState.IsSucesso)
            {
                return BadRequest(resultadoModelState.ListaRespostaErro);
            }

            var result = this._afastamentoServico.Update(idAfastamento, funcionarioAfastamentoDto, AuthorizationManager.GetIdUsuarioLogado(this));
            // Only IsSucesso is checked, so a successful update with a null ValueDto returns 200
            // carrying a null value.
            if (!result.IsSucesso)
            {
                return StatusCode(StatusCodes.Status500InternalServerError, result.ListaRespostaErro);
            }

            return Ok(result.ValueDto);
        }

        [HttpDelete("{idAfastamento}")]
        public IActionResult Delete(int idAfastamento)
        {
            var resultadoModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultadoModelState.IsSucesso)
            {
                return BadRequest(resultadoModelState.ListaRespostaErro);
            }

            var result = this._afastamentoServico.Delete(idAfastamento, AuthorizationManager.GetIdUsuarioLogado(this));

            // Success returns 204 with no body; any unsuccessful result is reported as 500 with
            // the service's error list.
            if (!result.IsSucesso)
            {
                return StatusCode(StatusCodes.Status500InternalServerError, result.ListaRespostaErro);
            }            

            return NoContent();
        }
    }  
}
