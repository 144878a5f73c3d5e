/*
 * Serves user profile permission records over HTTP to authenticated callers, following the same
 * flow as the notification controller. Each action validates model state first and returns 400
 * with the validator's error list on failure, then calls the injected service. This controller
 * adds an update action. Insert, update and delete all pass the logged user's id from
 * AuthorizationManager.GetIdUsuarioLogado to the service, and every unsuccessful service result
 * maps to 500 with the service's error list.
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
    public class UsuarioPerfilPermissaoController : ControllerBase
    {
        /// <summary>
        /// Injected service that performs all reads and writes; the controller holds no other
        /// state.
        /// </summary>
        private readonly IUsuarioPerfilPermissaoServico _usuarioPerfilPermissaoServico;

        public UsuarioPerfilPermissaoController(IUsuarioPerfilPermissaoServico usuarioPerfilPermissaoServico)
        {
            _usuarioPerfilPermissaoServico = usuarioPerfilPermissaoServico;
        }

        /// <summary>
        /// Paged listing: filter, pagination and ordering are bound from the query string and
        /// forwarded as they are; the service's full paged response is returned with 200.
        /// </summary>
        [HttpGet]
        [ProducesDefaultResponseType(typeof(RespostaPaginada<ReadUsuarioPerfilPermissaoDto>))]
        public IActionResult Get([FromQuery]  UsuarioPerfilPermissaoFiltro filtro, [FromQuery] PaginacaoFiltroDto paginacaoFiltro, [FromQuery] UsuarioPerfilPermissaoOrdenacao ordenacao)
        {
            var resultModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultModelState.IsSucesso)
            {
                return BadRequest(resultModelState.ListaRespostaErro);
            }

            var resultado = _usuarioPerfilPermissaoServico.Get(filtro, paginacaoFiltro, ordenacao);
            return Ok(resultado);
        }

        /// <summary>
        /// Unpaged listing: passes null pagination to the same service Get and returns only its
        /// ListaOutputDto, without the paging wrapper.
        /// </summary>
        [HttpGet("todos")]
        [ProducesDefaultResponseType(typeof(IEnumerable<ReadUsuarioPerfilPermissaoDto>))]
        public IActionResult GetByTodos([FromQuery]  UsuarioPerfilPermissaoFiltro filtro, [FromQuery] UsuarioPerfilPermissaoOrdenacao ordenacao)
        {
            var resultModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultModelState.IsSucesso)
            {
                return BadRequest(resultModelState.ListaRespostaErro);
            }
            // When the bound ordering is null, a new one with IsDecrescente set is used, so
            // results default to descending order.
            ordenacao ??= new() { IsDecrescente = true };

            var resultado = _usuarioPerfilPermissaoServico.Get(filtro, null, ordenacao);
            return Ok(resultado.ListaOutputDto);
        }

        [HttpGet("{idUsuarioPerfilPermissao}")]
        [ProducesDefaultResponseType(typeof(ReadUsuarioPerfilPermissaoDto))]
        public IActionResult GetByIdUsuarioPerfilPermissao(int idUsuarioPerfilPermissao)
        {
            var resultModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultModelState.IsSucesso)
            {
                return BadRequest(resultModelState.ListaRespostaErro);
            }
            // A null result means no record with that id, and the action answers 204 No Content
            // rather than 404.
            var resultado = _usuarioPerfilPermissaoServico.GetById(idUsuarioPerfilPermissao);
            if (resultado == null)
            {
                return NoContent();
            }
            return Ok(resultado);
        }

        [HttpPost]
        [ProducesDefaultResponseType(typeof(Result<ReadUsuarioPerfilPermissaoDto>))]
        public IActionResult Post([FromBody] CreateUsuarioPerfilPermissaoDto createUsuarioPerfilPermissaoDto)
        {
            var resultModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultModelState.IsSucesso)
            {
                return BadRequest(resultModelState.ListaRespostaErro);
            }

            var resultado = _usuarioPerfilPermissaoServico.Insert(createUsuarioPerfilPermissaoDto, AuthorizationManager.GetIdUsuarioLogado(this));
            // Both conditions are required for 201 with the new DTO; success with a null ValueDto
            // is reported through the 500 branch.
            if (resultado.IsSucesso && resultado.ValueDto != null)
            {
                return StatusCode(StatusCodes.Status201Created, resultado.ValueDto);
            }
            return StatusCode(StatusCodes.Status500InternalServerError, resultado.ListaRespostaErro);
        }

        /// <summary>
        /// The record id comes from the route and the changes from the JSON body; both go to the
        /// service's Update together with the logged user's id.
        /// </summary>
        [HttpPut("{idUsuarioPerfilPermissao}")]
        [ProducesDefaultResponseType(typeof(ReadUsuarioPerfilPermissaoDto))]
        public IActionResult Put(int idUsuarioPerfilPermissao, [FromBody] UpdateUsuarioPerfilPermissaoDto updateUsuarioPerfilPermissaoDto)
        {
            var resultModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultModelState.IsSucesso)
            {
                return BadRequest(resultModelState.ListaRespostaErro);
            }

            var result = _usuarioPerfilPermissaoServico.Update(idUsuarioPerfilPermissao, updateUsuarioPerfilPermissaoDto, AuthorizationManager.GetIdUsuarioLogado(this));
            // Any unsuccessful result, whatever its cause, is reported as 500; on success the
            // updated DTO is returned with 200.
            if (!result.IsSucesso)
            {
                return StatusCode(StatusCodes.Status500InternalServerError, result.ListaRespostaErro);
            }
            return Ok(result.ValueDto);
        }

        [HttpDelete("{idUsuarioPerfilPermissao}")]
        public IActionResult Delete(int idUsuarioPerfilPermissao)
        {
            var resultModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultModelState.IsSucesso)
            {
                return BadRequest(resultModelState.ListaRespostaErro);
            }
            // The logged user's id is sent with the record id; success answers 204 with an empty
            // body, and failure gives 500 with the errors.
            var result = _usuarioPerfilPermissaoServico.Delete(idUsuarioPerfilPermissao, AuthorizationManager.GetIdUsuarioLogado(this));
            if (!result.IsSucesso)
            {
                return StatusCode(StatusCodes.Status500InternalServerError, result.ListaRespostaErro);
            }
            return NoContent();
        }
    }
}
