/*
 * Lists company-cargo records with or without paging, and looks them up, inserts, updates and
 * deletes them through IEmpresaCargoServico. Each action runs ValidadorModelState first and stops
 * with 400 on failure. Writes pass the value from AuthorizationManager.GetIdUsuarioLogado to the
 * service. Results map to 201, 200 or 204 on success and to 500 with ListaRespostaErro on failure.
 * It is the only one of these controllers with a delete endpoint.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Foco.Backend.DTOs.Interfaces.Servicos;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.WebApi.Controllers
{
    [Authorize]
    [Route("api/[controller]")]
    [ApiController]
    public class EmpresaCargoController : ControllerBase
    {
        /// <summary>
        /// Set only by the constructor and used by every action.
        /// </summary>
        private IEmpresaCargoServico _empresaCargoServico;
        public EmpresaCargoController(IEmpresaCargoServico empresaCargoServico)
        {
            _empresaCargoServico = empresaCargoServico;
        }

        /// <summary>
        /// Retorna a lista de cargos de empresas paginada
        /// </summary>
        /// <param name="paginaFiltro"></param>
        /// <param name="filtro"></param>
        /// <returns></returns>
        [HttpGet]
        public IActionResult Get([FromQuery] PaginacaoFiltroDto? paginaFiltro, [FromQuery] EmpresaCargoFiltro? filtro)
        {
            var responseValidModelState = ValidadorModelState.ValidarModelState(this);
            if (!responseValidModelState.IsSucesso)
            {
                return BadRequest(responseValidModelState.ListaRespostaErro);
            }

            // The action binds paginaFiltro before filtro, but the service takes filtro first; the
            // parameter order of the action only affects binding, not this call.
            var responsePaginada = _empresaCargoServico.Get(filtro, paginaFiltro);

            return Ok(responsePaginada);
        }

        /// <summary>
        /// Retorna a lista de cargos de empresas não paginada
        /// </summary>
        /// <param name="filtro"></param>
        /// <returns></returns>
        [HttpGet("todos")]
        public IActionResult GetTodos([FromQuery] EmpresaCargoFiltro? filtro)
        {
            var responseValidModelState = ValidadorModelState.ValidarModelState(this);
            if (!responseValidModelState.IsSucesso)
            {
                return BadRequest(responseValidModelState.ListaRespostaErro);
            }

            // Null paging plus ListaOutputDto gives the client a bare list rather than the
            // paginated wrapper from Get.
            var respostaPaginada = _empresaCargoServico.Get(filtro, null);

            return Ok(respostaPaginada.ListaOutputDto);
        }

        [HttpGet("{id}")]
        public IActionResult GetById(int id)
        {
            var responseValidModelState = ValidadorModelState.ValidarModelState(this);
            if (!responseValidModelState.IsSucesso)
            {
                return BadRequest(responseValidModelState.ListaRespostaErro);
            }

            ReadEmpresaCargoDto readEmpresaCargoDto = _empresaCargoServico.GetById(id);
            // A null lookup is answered with 204 No Content, not 404.
            if (readEmpresaCargoDto == null)
            {
                return NoContent();
            }

            return Ok(readEmpresaCargoDto);
        }

        [HttpPost]
        public IActionResult Post([FromBody] CreateEmpresaCargoDto createEmpresaCargoDto)
        {
            var responseValidModelState = ValidadorModelState.ValidarModelState(this);
            if (!responseValidModelState.IsSucesso)
            {
                return BadRequest(responseValidModelState.ListaRespostaErro);
            }

            var responseInsert = _empresaCargoServico.Insert(createEmpresaCargoDto, AuthorizationManager.GetIdUsuarioLogado(this));
            // Both IsSucesso and a non-null ValueDto are required; the 201 reply carries the DTO
            // but no Location header.
            if (responseInsert.IsSucesso && responseInsert.ValueDto != null)
            {
                return StatusCode(StatusCodes.Status201Created, responseInsert.ValueDto);
            }
            else
            {
                return StatusCode(StatusCodes.Status500InternalServerError, responseInsert.ListaRespostaErro);
            }
        }

        [HttpPut("{id}")]
        public IActionResult Put(int id, [FromBody] UpdateEmpresaCargoDto updateEmpresaCargoDto)
        {
            var responseValidModelState = ValidadorModelState.ValidarModelState(this);
            if (!responseValidModelState.IsSucesso)
            {
                return BadRequest(responseValidModelState.ListaRespostaErro);
            }

            // The route id goes to the service as its own argument, ahead of the body.
            var responseUpdate = _empresaCargoServico.Update(id, updateEmpresaCargoDto, AuthorizationManager.GetIdUsuarioLogado(this));
            if (!responseUpdate.IsSucesso)
            {
                return StatusCode(StatusCodes.Status500InternalServerError, responseUpdate.ListaRespostaErro);
            }
            else
            {
                // Only IsSucesso is checked, so a successful update returns 200 with ValueDto as
                // the service gave it.
                return Ok(responseUpdate.ValueDto);
            }
        }

        [HttpDelete("{id}")]
        public IActionResult Delete(int id)
        {
            var responseValidModelState = ValidadorModelState.ValidarModelState(this);
            if (!responseValidModelState.IsSucesso)
            {
                return BadRequest(responseValidModelState.ListaRespostaErro);
            }

            // A successful delete answers 204 with no body, and any reported failure becomes 500
            // with the service's error list.
            var responseDelete = _empresaCargoServico.Delete(id, AuthorizationManager.GetIdUsuarioLogado(this));
            if (!responseDelete.IsSucesso)
            {
                return StatusCode(StatusCodes.Status500InternalServerError, responseDelete.ListaRespostaErro);
            }
            else
            {
                return NoContent();
            }
        }
    }
}
