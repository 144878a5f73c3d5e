/*
 * Lists departments with or without paging, and reads, inserts and updates them through
 * IDepartamentoServico. Every action first runs ValidadorModelState and returns 400 on failure.
 * Service Results become 201 or 200 on success and 500 with ListaRespostaErro otherwise. Unlike
 * the cargo list, no ordering object is sent to the service.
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
    public class DepartamentoController : ControllerBase
    {
        /// <summary>
        /// Set only by the constructor and used by every action.
        /// </summary>
        private IDepartamentoServico _departamentoServico;

        public DepartamentoController(IDepartamentoServico departamentoServico)
        {
            _departamentoServico = departamentoServico;
        }

        /// <summary>
        /// Retorna a lista de departamentos paginada
        /// </summary>
        /// <param name="filtro"></param>
        /// <param name="paginaFiltro"></param>
        /// <returns></returns>
        [HttpGet]
        public IActionResult Get([FromQuery] DepartamentoFiltro? filtro, [FromQuery] PaginacaoFiltroDto? paginaFiltro)
        {
            var responseValidModelState = ValidadorModelState.ValidarModelState(this);
            if (!responseValidModelState.IsSucesso)
            {
                return BadRequest(responseValidModelState.ListaRespostaErro);
            }

            // Either query object is null when absent and is passed straight on; the whole
            // paginated result is returned, while GetTodos keeps only ListaOutputDto.
            var responsePaginada = _departamentoServico.Get(filtro, paginaFiltro);

            return Ok(responsePaginada);
        }

        /// <summary>
        /// Retorna a lista de departamentos não paginada
        /// </summary>
        /// <param name="filtro"></param>
        /// <returns></returns>
        [HttpGet("todos")]
        public IActionResult GetTodos([FromQuery] DepartamentoFiltro? filtro)
        {
            var responseValidModelState = ValidadorModelState.ValidarModelState(this);
            if (!responseValidModelState.IsSucesso)
            {
                return BadRequest(responseValidModelState.ListaRespostaErro);
            }

            // Null paging plus ListaOutputDto yields a bare list of departments in the body.
            var respostaPaginada = _departamentoServico.Get(filtro, null);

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

            ReadDepartamentoDto readDepartamentoDto = _departamentoServico.GetById(id);
            // A null lookup becomes 204 No Content.
            if (readDepartamentoDto == null)
            {
                return NoContent();
            }

            return Ok(readDepartamentoDto);
        }

        [HttpPost]
        public IActionResult Post([FromBody] CreateDepartamentoDto createDepartamentoDto)
        {
            var responseValidModelState = ValidadorModelState.ValidarModelState(this);
            if (!responseValidModelState.IsSucesso)
            {
                return BadRequest(responseValidModelState.ListaRespostaErro);
            }

            var responseInsert = _departamentoServico.Insert(createDepartamentoDto, AuthorizationManager.GetIdUsuarioLogado(this));
            if (responseInsert.IsSucesso && responseInsert.ValueDto != null)
            {
                // CreatedAtAction builds the Location header from the GetById action and
                // IdDepartamento; for example, id 7 links to api/Departamento/7. Renaming GetById
                // or its id parameter would break that link generation.
                return CreatedAtAction("GetById", new { id = responseInsert.ValueDto.IdDepartamento }, responseInsert.ValueDto);
            }
            else
            {
                return StatusCode(StatusCodes.Status500InternalServerError, responseInsert.ListaRespostaErro);
            }
        }

        [HttpPut("{id}")]
        public IActionResult Put(int id, [FromBody] UpdateDepartamentoDto updateDepartamentoDto)
        {
            var responseValidModelState = ValidadorModelState.ValidarModelState(this);
            if (!responseValidModelState.IsSucesso)
            {
                return BadRequest(responseValidModelState.ListaRespostaErro);
            }

            // Only IsSucesso decides the status; ValueDto is returned unchanged on success.
            var responseUpdate = _departamentoServico.Update(id, updateDepartamentoDto, AuthorizationManager.GetIdUsuarioLogado(this));
            if (!responseUpdate.IsSucesso)
            {
                return StatusCode(StatusCodes.Status500InternalServerError, responseUpdate.ListaRespostaErro);
            }
            else
            {
                return Ok(responseUpdate.ValueDto);
            }
        }
    }
}
