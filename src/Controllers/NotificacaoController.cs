using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Foco.Backend.DTOs.Interfaces.Servicos;
using ValriRex.Foco.Backend.DTOs.Ordenacoes;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.WebApi.Controllers;

[Authorize]
[Route("api/[controller]")]
[ApiController]
public class NotificacaoController : ControllerBase
{
    /// <summary>
    /// Readonly and injected once; every action shares this single service instance.
    /// </summary>
    private readonly INotificacaoServico _notificacaoServico;

    public NotificacaoController(INotificacaoServico notificacaoServico)
    {
        _notificacaoServico = notificacaoServico;
    }

    [HttpGet]
    [ProducesDefaultResponseType(typeof(RespostaPaginada<ReadNotificacaoDto>))]
    public IActionResult Get([FromQuery] NotificacaoFiltro filtro,
                    [FromQuery] PaginacaoFiltroDto paginacaoFiltro,
                    [FromQuery] NotificacaoOrdenacao? ordenacao)
    {
        Result resultValidacao = ValidadorModelState.ValidarModelState(this);
        if (!resultValidacao.IsSucesso)
        {
            return BadRequest(resultValidacao.ListaRespostaErro);
        }

        // When no ordering object is bound, results default to descending order on
        // CampoOrdenacaoNotificacao.Id, so callers get a fixed ordering without supplying one.
        if (ordenacao == null)
        {
            ordenacao = new NotificacaoOrdenacao()
            {
                OrdenarPor = CampoOrdenacaoNotificacao.Id,
                IsDecrescente = true
            };
        }

        var notificacaoDtoPaginada = _notificacaoServico.Get(filtro, paginacaoFiltro, ordenacao);

        return Ok(notificacaoDtoPaginada);
    }

    [HttpGet("todos")]
    [ProducesDefaultResponseType(typeof(IEnumerable<ReadNotificacaoDto>))]
    public IActionResult GetTodos([FromQuery] NotificacaoFiltro filtro,
        [FromQuery] NotificacaoOrdenacao? ordenacao)
    {
        Result resultValidacao = ValidadorModelState.ValidarModelState(this);
        if (!resultValidacao.IsSucesso)
        {
            return BadRequest(resultValidacao.ListaRespostaErro);
        }

        if (ordenacao == null)
        {
            // Only IsDecrescente is set here, so OrdenarPor keeps whatever default
            // NotificacaoOrdenacao gives it. That default may differ from the paged route's
            // explicit Id.
            ordenacao = new NotificacaoOrdenacao() { IsDecrescente = true };
        }

        // Null pagination is passed, and ListaOutputDto is unwrapped so the client receives a
        // plain list without paging metadata.
        var notificacaoDtos = _notificacaoServico.Get(filtro, null, ordenacao);

        return Ok(notificacaoDtos.ListaOutputDto);
    }

    [HttpGet("{idNotificacao}")]
    [ProducesDefaultResponseType(typeof(ReadNotificacaoDto))]
    public IActionResult GetByIdNotificacao(int idNotificacao)
    {
        Result resultValidacao = ValidadorModelState.ValidarModelState(this);
        if (!resultValidacao.IsSucesso)
        {
            return BadRequest(resultValidacao.ListaRespostaErro);
        }

        var notificacaoDto = _notificacaoServico.GetById(idNotificacao);
        // An id the service does not return answers 204 No Content rather than 404.
        if (notificacaoDto == null)
        {
            return NoContent();
        }

        return Ok(notificacaoDto);
    }

    [HttpPost]
    [ProducesDefaultResponseType(typeof(Result<ReadNotificacaoDto>))]
    public IActionResult Post([FromBody] CreateNotificacaoDto createNotificacaoDto)
    {
        Result resultValidacao = ValidadorModelState.ValidarModelState(this);
        if (!resultValidacao.IsSucesso)
        {
            return BadRequest(resultValidacao.ListaRespostaErro);
        }

        Result<ReadNotificacaoDto> result = _notificacaoServico.Insert(createNotificacaoDto, this.GetIdUsuarioLogado());

        // A 201 requires success and a non-null ValueDto; otherwise the error list is returned
        // with 500.
        if (result.IsSucesso && result.ValueDto != null)
        {
            return StatusCode(StatusCodes.Status201Created, result.ValueDto);
        }

        return StatusCode(StatusCodes.Status500InternalServerError, result.ListaRespostaErro);
    }

    /// <summary>
    /// Changes are exposed only under the "visualizado/{idNotificacao}" path with an
    /// UpdateVisualizadoNotificacaoDto, so this controller offers no general edit of a record.
    /// </summary>
    [HttpPut("visualizado/{idNotificacao}")]
    [ProducesDefaultResponseType(typeof(ReadNotificacaoDto))]
    public IActionResult PutVisualizado(int idNotificacao, [FromBody] UpdateVisualizadoNotificacaoDto updateVisualizadoNotificacaoDto)
    {
        Result resultValidacao = ValidadorModelState.ValidarModelState(this);
        if (!resultValidacao.IsSucesso)
        {
            return BadRequest(resultValidacao.ListaRespostaErro);
        }

        // The result is typed with a nullable ReadNotificacaoDto, so a successful call may still
        // return 200 with a null body.
        Result<ReadNotificacaoDto?> result = _notificacaoServico.Update(idNotificacao, updateVisualizadoNotificacaoDto, this.GetIdUsuarioLogado());

        if (!result.IsSucesso)
        {
            return StatusCode(StatusCodes.Status500InternalServerError, result.ListaRespostaErro);
        }

        return Ok(result.ValueDto);
    }


    [HttpDelete("{idNotificacao}")]
    public IActionResult Delete(int idNotificacao)
    {
        var resultValidacao = ValidadorModelState.ValidarModelState(this);
        if (!resultValidacao.IsSucesso)
        {
            return BadRequest(resultValidacao.ListaRespostaErro);
        }

        // The caller's id goes to the service with the target id. Failure gives 500, and success
        // gives 204 with no body, the only action here that never returns a DTO.
        Result result = _notificacaoServico.Delete(idNotificacao, this.GetIdUsuarioLogado());

        if (!result.IsSucesso)
            return StatusCode(StatusCodes.Status500InternalServerError, result.ListaRespostaErro);

        return NoContent();
    }
}
