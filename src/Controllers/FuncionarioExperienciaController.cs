/*
 * Serves employee experience records under api/FuncionarioExperiencia for authorized callers,
 * delegating to IFuncionarioExperienciaServico. Every action starts with the model-state check and
 * returns 400 with its errors on failure. Reads return a paginated response, a plain list, or one
 * DTO (204 when not found). Create, full update, the efetivo update and delete all pass the
 * logged-in user's id to the service. Any failed result becomes a 500 with the service's error
 * list, and a successful delete answers 204.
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
        public class FuncionarioExperienciaController : ControllerBase
        {
            /// <summary>
            /// Injected once through the constructor and never reassigned.
            /// </summary>
            private readonly IFuncionarioExperienciaServico _funcionarioExperienciaServico;

            public FuncionarioExperienciaController(IFuncionarioExperienciaServico funcionarioExperienciaServico)
            {
                _funcionarioExperienciaServico = funcionarioExperienciaServico;
            }

            [HttpGet]
            [ProducesDefaultResponseType(typeof(RespostaPaginada<ReadFuncionarioExperienciaDto>))]
            public IActionResult Get([FromQuery] FuncionarioExperienciaFiltro experienciaFiltro, [FromQuery] PaginacaoFiltroDto paginacaoFiltroDto, [FromQuery] FuncionarioExperienciaOrdenacao experienciaOrdenacao)
            {
                // Same gate as the other actions: invalid input stops here with 400.
                var resultadoModelState = ValidadorModelState.ValidarModelState(this);
                if (!resultadoModelState.IsSucesso) return BadRequest(resultadoModelState.ListaRespostaErro);
                // Forwards the client's filter, paging and ordering unchanged and returns the
                // whole paginated response.
                var listaExperiencias = _funcionarioExperienciaServico.Get(experienciaFiltro, paginacaoFiltroDto, experienciaOrdenacao);
                return Ok(listaExperiencias);
            }

            [HttpGet("todos")]
            [ProducesDefaultResponseType(typeof(IEnumerable<ReadFuncionarioExperienciaDto>))]
            public IActionResult GetTodos([FromQuery] FuncionarioExperienciaFiltro filtro, [FromQuery] FuncionarioExperienciaOrdenacao ordenacao)
        {
                var resultadoModelState = ValidadorModelState.ValidarModelState(this);
                if (!resultadoModelState.IsSucesso) return BadRequest(resultadoModelState.ListaRespostaErro);
                // Only when binding produced no ordering object is a default built with
                // IsDecrescente set to true, so results are asked for in descending order. A bound
                // ordering is passed through as the client sent it.
                if (ordenacao == null)
				{
                    ordenacao = new();
                    ordenacao.IsDecrescente = true;
				}
                // Null paging, and only ListaOutputDto is returned, so the caller gets a bare
                // list.
                var listaExperiencias = _funcionarioExperienciaServico.Get(filtro, null, ordenacao);
                return Ok(listaExperiencias.ListaOutputDto);
            }

            [HttpGet("{idExperiencia}")]
            [ProducesDefaultResponseType(typeof(ReadFuncionarioExperienciaDto))]
            public IActionResult GetByIdExperiencia(int idExperiencia)
            {
                var resultadoModelState = ValidadorModelState.ValidarModelState(this);
                if (!resultadoModelState.IsSucesso) return BadRequest(resultadoModelState.ListaRespostaErro);
                ReadFuncionarioExperienciaDto experiencia = _funcionarioExperienciaServico.GetById(idExperiencia);
                // A missing experience is answered with 204 No Content.
                if (experiencia == null) return NoContent();
                return Ok(experiencia);
            }

            [HttpPost]
            [ProducesDefaultResponseType(typeof(Result<ReadFuncionarioExperienciaDto>))]
            public IActionResult Post([FromBody] CreateFuncionarioExperienciaDto createFuncionarioExperienciaDto)
            {
                var resultadoModelState = ValidadorModelState.ValidarModelState(this);
                if (!resultadoModelState.IsSucesso) return BadRequest(resultadoModelState.ListaRespostaErro);
                var experiencia = _funcionarioExperienciaServico.Insert(createFuncionarioExperienciaDto, AuthorizationManager.GetIdUsuarioLogado(this));
                // A success without a ValueDto is handled like a failure, giving 500 with the
                // service's errors.
                if (!experiencia.IsSucesso || experiencia.ValueDto == null) return StatusCode(StatusCodes.Status500InternalServerError, experiencia.ListaRespostaErro);
                // 201 Created carries only the ValueDto, not the surrounding result object, and no
                // Location header.
                return StatusCode(StatusCodes.Status201Created, experiencia.ValueDto);
            }

            [HttpPut("{idExperiencia}")]
            [ProducesDefaultResponseType(typeof(ReadFuncionarioExperienciaDto))]
            public IActionResult Put(int idExperiencia, [FromBody] UpdateFuncionarioExperienciaDto updateFuncionarioExperienciaDto)
            {
                var resultadoModelState = ValidadorModelState.ValidarModelState(this);
                if (!resultadoModelState.IsSucesso) return BadRequest(resultadoModelState.ListaRespostaErro);
                // Route id and body DTO go together to the service's Update, along with the
                // logged-in user's id.
                var resultadoExperiencia = _funcionarioExperienciaServico.Update(idExperiencia, updateFuncionarioExperienciaDto, AuthorizationManager.GetIdUsuarioLogado(this));

                // Only IsSucesso is checked before returning 200 with ValueDto.
                if (!resultadoExperiencia.IsSucesso) return StatusCode(StatusCodes.Status500InternalServerError, resultadoExperiencia.ListaRespostaErro);

                return Ok(resultadoExperiencia.ValueDto);
            }

            [HttpPut("efetivo/{idExperiencia}")]
            [ProducesDefaultResponseType(typeof(ReadFuncionarioExperienciaDto))]
            public IActionResult PutUpdateEfetivo(int idExperiencia, [FromBody] UpdateEfetivadoFuncionarioExperienciaDto updateEfetivoFuncionarioExperienciaDto)
            {
                var resultadoModelState = ValidadorModelState.ValidarModelState(this);
                if (!resultadoModelState.IsSucesso) return BadRequest(resultadoModelState.ListaRespostaErro);
                // The UpdateEfetivadoFuncionarioExperienciaDto type selects a separate Update
                // overload from the one Put uses.
                var resultadoExperiencia = _funcionarioExperienciaServico.Update(idExperiencia, updateEfetivoFuncionarioExperienciaDto, AuthorizationManager.GetIdUsuarioLogado(this));

                if (!resultadoExperiencia.IsSucesso) return StatusCode(StatusCodes.Status500InternalServerError, resultadoExperiencia.ListaRespostaErro);

                return Ok(resultadoExperiencia.ValueDto);
            }

            [HttpDelete("{idExperiencia}")]
            public IActionResult Delete(int idExperiencia)
            {
                var resultadoModelState = ValidadorModelState.ValidarModelState(this);
                if (!resultadoModelState.IsSucesso) return BadRequest(resultadoModelState.ListaRespostaErro);
                // The logged-in user's id is passed along with the id of the record to delete.
                var resultadoExperiencia = _funcionarioExperienciaServico.Delete(idExperiencia, AuthorizationManager.GetIdUsuarioLogado(this));

                // A failed delete returns 500 with the service's error list.
                if (!resultadoExperiencia.IsSucesso) return StatusCode(StatusCodes.Status500InternalServerError, resultadoExperiencia.ListaRespostaErro);

                // Success returns 204 with no body, not the deleted record.
                return NoContent();
            }
    }
}
