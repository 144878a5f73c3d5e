/*
 * Exposes user profile notification records over HTTP, under a route built from the controller
 * name, to authenticated callers only. Every action first runs
 * ValidadorModelState.ValidarModelState on the bound request and answers 400 with its error list
 * when that check fails. Only after that check passes is the injected service called. Reads go
 * straight to the service's Get or GetById. Inserts and deletes also pass the id from
 * AuthorizationManager.GetIdUsuarioLogado, and any unsuccessful service result becomes a 500
 * carrying the service's error list.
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
    public class UsuarioPerfilNotificacaoController : ControllerBase
    {
        /// <summary>
        /// Service supplied by dependency injection; every action hands its data work to it, and
        /// the controller keeps no other state.
        /// </summary>
        private readonly IUsuarioPerfilNotificacaoServico _usuarioPerfilNotificacaoServico;

        public UsuarioPerfilNotificacaoController(IUsuarioPerfilNotificacaoServico usuarioPerfilNotificacaoServico)
        {
            _usuarioPerfilNotificacaoServico = usuarioPerfilNotificacaoServico;
        }

        /// <summary>
        /// Paged listing: filter, pagination and ordering are all bound from the query string and
        /// passed unchanged to the service, whose whole paged response is returned as 200.
        /// </summary>
        [HttpGet]
        [ProducesDefaultResponseType(typeof(RespostaPaginada<ReadUsuarioPerfilNotificacaoDto>))]
        public IActionResult Get([FromQuery] UsuarioPerfilNotificacaoFiltro perfilNotificacaoFiltro,
            [FromQuery] PaginacaoFiltroDto paginacaoFiltroDto,
            [FromQuery] UsuarioPerfilNotificacaoOrdenacao perfilNotificacaoOrdenacao)
        {
            var resultModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultModelState.IsSucesso)
            {
                return BadRequest(resultModelState.ListaRespostaErro);
            }

            var resultado = _usuarioPerfilNotificacaoServico.Get(perfilNotificacaoFiltro, paginacaoFiltroDto, perfilNotificacaoOrdenacao);
            return Ok(resultado);
        }

        /// <summary>
        /// Unpaged listing: calls the same service Get with null in place of pagination and returns
        /// only ListaOutputDto, so the paging wrapper is not sent.
        /// </summary>
        [HttpGet("todos")]
        [ProducesDefaultResponseType(typeof(IEnumerable<ReadUsuarioPerfilNotificacaoDto>))]
        public IActionResult GetTodos([FromQuery] UsuarioPerfilNotificacaoFiltro filtro, [FromQuery] UsuarioPerfilNotificacaoOrdenacao ordenacao)
        {
            var resultModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultModelState.IsSucesso)
            {
                return BadRequest(resultModelState.ListaRespostaErro);
            }
            // If binding leaves the ordering null, a new one with IsDecrescente set is used, so
            // the default order is descending.
            ordenacao ??= new() { IsDecrescente = true };

            var resultado = _usuarioPerfilNotificacaoServico.Get(filtro, null, ordenacao);
            return Ok(resultado.ListaOutputDto);
        }

        [HttpGet("{idPerfilNotificacao}")]
        [ProducesDefaultResponseType(typeof(ReadUsuarioPerfilNotificacaoDto))]
        public IActionResult GetByIdPerfilNotificacao(int idPerfilNotificacao)
        {
            var resultModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultModelState.IsSucesso)
            {
                return BadRequest(resultModelState.ListaRespostaErro);
            }
            // A missing record answers 204 No Content rather than 404, so clients must read an
            // empty body as not found.
            var resultado = _usuarioPerfilNotificacaoServico.GetById(idPerfilNotificacao);
            if (resultado == null)
            {
                return NoContent();
            }
            return Ok(resultado);
        }

        [HttpPost]
        [ProducesDefaultResponseType(typeof(Result<ReadUsuarioPerfilNotificacaoDto>))]
        public IActionResult Post([FromBody] CreateUsuarioPerfilNotificacaoDto createUsuarioPerfilNotificacaoDto)
        {
            var resultModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultModelState.IsSucesso)
            {
                return BadRequest(resultModelState.ListaRespostaErro);
            }

            var resultado = _usuarioPerfilNotificacaoServico.Insert(createUsuarioPerfilNotificacaoDto, AuthorizationManager.GetIdUsuarioLogado(this));
            // Created is sent only when the service reports success and also returns a DTO; a
            // success with a null DTO falls through to the 500 branch below.
            if (resultado.IsSucesso && resultado.ValueDto != null)
            {
                return StatusCode(StatusCodes.Status201Created, resultado.ValueDto);
            }
            return StatusCode(StatusCodes.Status500InternalServerError, resultado.ListaRespostaErro);
        }

        [HttpDelete("{idPerfilNotificacao}")]
        public IActionResult Delete(int idPerfilNotificacao)
        {
            var resultModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultModelState.IsSucesso)
            {
                return BadRequest(resultModelState.ListaRespostaErro);
            }
            // The logged user's id goes along with the record id; success answers 204 with no
            // body.
            var resultado = _usuarioPerfilNotificacaoServico.Delete(idPerfilNotificacao, AuthorizationManager.GetIdUsuarioLogado(this));
            if (!resultado.IsSucesso)
            {
                return StatusCode(StatusCodes.Status500InternalServerError, resultado.ListaRespostaErro);
            }
            return NoContent();
        }
    }
}
