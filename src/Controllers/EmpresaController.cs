/*
 * Exposes HTTP endpoints for listing, reading, creating and updating Empresa records, each
 * delegating to the injected IEmpresaServico and turning its result into a status code. Every
 * action first runs ValidadorModelState.ValidarModelState and returns 400 with its error list on
 * failure, so the service only sees validated input. Writes pass along the id from
 * AuthorizationManager.GetIdUsuarioLogado, and service failures surface as 500.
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
    /// <summary>
    /// [Authorize] covers every action, so unauthenticated requests never reach them; the route
    /// resolves to api/Empresa.
    /// </summary>
    [Authorize]
    [Route("api/[controller]")]
    [ApiController]
    public class EmpresaController : ControllerBase
    {
        private IEmpresaServico _empresaServico;

        public EmpresaController(IEmpresaServico empresaServico)
        {
            _empresaServico = empresaServico;
        }

        [HttpGet]
        [ProducesDefaultResponseType(typeof(RespostaPaginada<ReadEmpresaDto>))]
        public IActionResult Get([FromQuery] EmpresaFiltro empresaFiltro, [FromQuery] PaginacaoFiltroDto paginacaoFiltroDto, [FromQuery] EmpresaOrdenacao empresaOrdenacao)
        {
            var resultadoModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultadoModelState.IsSucesso)
            {
                return BadRequest(resultadoModelState.ListaRespostaErro);
            }            

            RespostaPaginada<ReadEmpresaDto> result = this._empresaServico.Get(empresaFiltro, paginacaoFiltroDto, empresaOrdenacao);

            return Ok(result);
        }

        [HttpGet("todos")]
        public IActionResult GetTodos(bool? ativo)
        {
            var resultadoModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultadoModelState.IsSucesso)
            {
                return BadRequest(resultadoModelState.ListaRespostaErro);
            }

            // This is the unpaged overload; when the parameter is omitted, a null ativo is
            // forwarded unchanged.
            IEnumerable<ReadEmpresaDto> result = this._empresaServico.Get(ativo);

            return Ok(result);
        }

        [HttpGet("{id}")]
        public IActionResult GetById(int id)
        {
            var resultadoModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultadoModelState.IsSucesso)
            {
                return BadRequest(resultadoModelState.ListaRespostaErro);
            }

            ReadEmpresaDto? result = this._empresaServico.GetById(id);

            // A missing record yields 204 No Content, not 404.
            if (result == null)
            {
                return NoContent();
            }

            return Ok(result);
        }

        [HttpPost]
        [ProducesDefaultResponseType(typeof(ReadEmpresaDto))]
        public IActionResult Post([FromBody] CreateEmpresaDto createEmpresaDto)
        {
            var resultadoModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultadoModelState.IsSucesso)
            {
                return BadRequest(resultadoModelState.ListaRespostaErro);
            }

            var result = this._empresaServico.Insert(createEmpresaDto, AuthorizationManager.GetIdUsuarioLogado(this));

            // 201 needs both checks: a success flag with a null ValueDto still falls through to
            // 500 with ListaRespostaErro.
            if (result.IsSucesso && result.ValueDto != null)
            {
                return StatusCode(StatusCodes.Status201Created, result.ValueDto);
            }

            return StatusCode(StatusCodes.Status500InternalServerError, result.ListaRespostaErro);
        }

        [HttpPut("{id}")]
        [ProducesDefaultResponseType(typeof(ReadEmpresaDto))]
        public IActionResult Put(int id, [FromBody] UpdateEmpresaDto updateEmpresaDto)
        {
            var resultadoModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultadoModelState.IsSucesso)
            {
                return BadRequest(resultadoModelState.ListaRespostaErro);
            }

            var result = this._empresaServico.Update(id, updateEmpresaDto, AuthorizationManager.GetIdUsuarioLogado(this));
            // Only IsSucesso is checked, unlike Post, so success with a null ValueDto returns 200
            // carrying a null value.
            if (!result.IsSucesso)
            {
                return StatusCode(StatusCodes.Status500InternalServerError, result.ListaRespostaErro);
            }

            return Ok(result.ValueDto);
        }
    }
}
