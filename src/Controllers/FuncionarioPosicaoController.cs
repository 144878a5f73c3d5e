using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Foco.Backend.DTOs.Interfaces.Servicos;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.WebApi.Controllers
{
    /// <summary>
    /// Current and scheduled positions share one service; a flag chosen by the public action tells
    /// them apart on insert and update.
    /// </summary>
    [Authorize]
    [Route("api/[controller]")]
    [ApiController]
    public class FuncionarioPosicaoController : ControllerBase
    {
        #region Atributos

        private readonly IFuncionarioPosicaoServico _funcionarioPosicaoServico;

        #endregion

        #region Construtor

        /// <summary>
        /// Construtor da classe.
        /// </summary>
        public FuncionarioPosicaoController(IFuncionarioPosicaoServico funcionarioPosicaoServico) {
            _funcionarioPosicaoServico = funcionarioPosicaoServico;
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Retorna o funcionario posição pelo id.
        /// </summary>
        /// <param name="idPosicao">Id do funcionario posição que será consultado.</param>
        /// <returns>Funcionario posição consultado por ID.</returns>
        [HttpGet("{idPosicao}")]
        [ProducesDefaultResponseType(typeof(ReadFuncionarioPosicaoDto))]
        public IActionResult GetByIdPosicao(int idPosicao)
        {
            var resultValidacaoModelState = Utilitarios.Backend.Funcoes.ValidadorModelState.ValidarModelState(this);
            if (!resultValidacaoModelState.IsSucesso)
                return BadRequest(resultValidacaoModelState.ListaRespostaErro);

            // A missing position answers 204 No Content, not 404.
            var readfuncionarioPosicao = _funcionarioPosicaoServico.GetByIdPosicao(idPosicao);

            if (readfuncionarioPosicao == null)
                return NoContent();

            return Ok(readfuncionarioPosicao);
        }

        /// <summary>
        /// Busca funcionarios posição pelo ID do funcionario.
        /// </summary>
        /// <param name="idFuncionario">ID do funcionario.</param>
        /// <param name="posicaoFiltro">Filtro com as propriedades do funcionario posição.</param>
        [HttpGet]
        [ProducesDefaultResponseType(typeof(IEnumerable<ReadFuncionarioPosicaoDto>))]
        public IActionResult GetByIdFuncionario([FromQuery][Required] int idFuncionario, [FromQuery] FuncionarioPosicaoFiltro posicaoFiltro)
        {
            var resultValidacaoModelState = Utilitarios.Backend.Funcoes.ValidadorModelState.ValidarModelState(this);
            if (!resultValidacaoModelState.IsSucesso)
                return BadRequest(resultValidacaoModelState.ListaRespostaErro);

            var readfuncionarioPosicaoDto = _funcionarioPosicaoServico.GetByIdFuncionario(idFuncionario, posicaoFiltro);

            return Ok(readfuncionarioPosicaoDto);
        }

        #region POST

        /// <summary>
        /// Insere um novo FuncionarioPosicao(POSIÇÃO DO FUNCIONARIO).
        /// </summary>
        /// <param name="createFuncionarioPosicaoDto">Dto com os campos de inserção.<param>
        /// <returns>Retorna o funcionario posição inserido.</returns>
        private IActionResult Post(CreateFuncionarioPosicaoDto createFuncionarioPosicaoDto, bool isAgendar)
        {
            var resultValidacaoModelState = Utilitarios.Backend.Funcoes.ValidadorModelState.ValidarModelState(this);
            if (!resultValidacaoModelState.IsSucesso)
                return BadRequest(resultValidacaoModelState.ListaRespostaErro);

            var result = _funcionarioPosicaoServico.Insert(createFuncionarioPosicaoDto, isAgendar, AuthorizationManager.GetIdUsuarioLogado(this));

            // 201 needs both success and a returned DTO; anything else, including success with no
            // DTO, answers 500.
            if (result.IsSucesso && result.ValueDto != null)
                return StatusCode(StatusCodes.Status201Created, result.ValueDto);
            else
                return StatusCode(StatusCodes.Status500InternalServerError, result.ListaRespostaErro);
        }

        /// <summary>
        /// Insere um novo FuncionarioPosicao ATIVO(POSIÇÃO DO FUNCIONARIO).
        /// </summary>
        /// <param name="createFuncionarioPosicaoDto">Dto com os campos de inserção.<param>
        /// <returns>Retorna o funcionario posição inserido.</returns>
        [HttpPost]
        [ProducesDefaultResponseType(typeof(Utilitarios.Backend.Funcoes.Result<ReadFuncionarioPosicaoDto>))]
        public IActionResult PostAtivo([FromBody] CreateFuncionarioPosicaoDto createFuncionarioPosicaoDto)
        {
            // Current position: isAgendar is false.
            return Post(createFuncionarioPosicaoDto, false);
        }

        /// <summary>
        /// Insere um novo FuncionarioPosicao Agendado(POSIÇÃO DO FUNCIONARIO). Agendamentos (FuncionarioPosicao) só podem ser criados quando existir alguma posição ativa para o funcionário, ficando dentro do somatório a data retroativa do agendamento desejado.
        /// </summary>
        /// <param name="createFuncionarioPosicaoDto">Dto com os campos de inserção.<param>
        /// <returns>Retorna o funcionario posição inserido.</returns>
        [HttpPost("agendar")]
        [ProducesDefaultResponseType(typeof(Utilitarios.Backend.Funcoes.Result<ReadFuncionarioPosicaoDto>))]
        public IActionResult PostAgendar([FromBody] CreateFuncionarioPosicaoDto createFuncionarioPosicaoDto)
        {
            // Scheduled position: isAgendar is true. The service accepts it only when the staff
            // member already has a current position.
            return Post(createFuncionarioPosicaoDto, true);
        }

        #endregion

        #region PUT

        /// <summary>
        /// Atualiza um FuncionarioPosicao(POSIÇÃO DO FUNCIONARIO).
        /// </summary>
        /// <param name="idPosicao">Código do FuncionarioPosicao</param>
        /// <param name="updateFuncionarioPosicaoDto">Dto com os campos de edição.</param>
        /// <returns>Retorna o funcionario posição atualizado. OBS.: Caso o ID passado no PUT pela rota seja diferente do atributo ID do DTO, o ID da rota será considerado e o do DTO terá seu valor ajustado.</returns>
        private IActionResult Put(int idPosicao, UpdateFuncionarioPosicaoDto updateFuncionarioPosicaoDto, bool isAgendar)
        {
            var resultValidacaoModelState = Utilitarios.Backend.Funcoes.ValidadorModelState.ValidarModelState(this);
            if (!resultValidacaoModelState.IsSucesso)
                return BadRequest(resultValidacaoModelState.ListaRespostaErro);

            var result = _funcionarioPosicaoServico.Update(idPosicao, updateFuncionarioPosicaoDto, isAgendar, AuthorizationManager.GetIdUsuarioLogado(this));

            if (!result.IsSucesso)
                return StatusCode(StatusCodes.Status500InternalServerError, result.ListaRespostaErro);

            return Ok(result.ValueDto);
        }

        /// <summary>
        /// Atualiza um FuncionarioPosicao Ativo(POSIÇÃO DO FUNCIONARIO). Um registro ativo será inativado e todos os seus agendamentos apagados.
        /// </summary>
        /// <param name="idPosicao">Código do FuncionarioPosicao</param>
        /// <param name="updateFuncionarioPosicaoDto">Dto com os campos de edição.</param>
        /// <returns>Retorna o funcionario posição atualizado. OBS.: Caso o ID passado no PUT pela rota seja diferente do atributo ID do DTO, o ID da rota será considerado e o do DTO terá seu valor ajustado.</returns>
        [HttpPut("{idPosicao}")]
        [ProducesDefaultResponseType(typeof(ReadFuncionarioPosicaoDto))]
        public IActionResult PutAtivo(int idPosicao, UpdateFuncionarioPosicaoDto updateFuncionarioPosicaoDto)
        {
            // Updates a current position: isAgendar is false. Per the summary, the current record
            // is deactivated and its schedules deleted.
            return Put(idPosicao, updateFuncionarioPosicaoDto, false);
        }

        /// <summary>
        /// Atualiza um FuncionarioPosicao (POSIÇÃO DO FUNCIONARIO). Um registro agendado será editado (só poderá ter a posição e data alteradas).
        /// </summary>
        /// <param name="idPosicao">Código do FuncionarioPosicao</param>
        /// <param name="updateFuncionarioPosicaoDto">Dto com os campos de edição.</param>
        /// <returns>Retorna o funcionario posição atualizado. OBS.: Caso o ID passado no PUT pela rota seja diferente do atributo ID do DTO, o ID da rota será considerado e o do DTO terá seu valor ajustado.</returns>
        [HttpPut("agendar/{idPosicao}")]
        [ProducesDefaultResponseType(typeof(ReadFuncionarioPosicaoDto))]
        public IActionResult PutAgendar(int idPosicao, UpdateFuncionarioPosicaoDto updateFuncionarioPosicaoDto)
        {
            // Updates a scheduled position: isAgendar is true. Per the summary, only the position
            // and date may change.
            return Put(idPosicao, updateFuncionarioPosicaoDto, true);
        }

        #endregion

        /// <summary>
        /// Exclui um Funcionario Posicao(POSIÇÃO DO FUNCIONARIO). Ao excluir uma Posição que tenha agendamento para data atual, os agendamentos filhos serão imediatamente excluídos. Assim, a data de fim da posição atual é modificada com a data do agendamento mais recente.
        /// </summary>
        /// <param name="idPosicao">Código do FuncionarioPosicao</param>
        /// <returns>Status 204 caso obtenha sucesso na exclusão. Status 500 e a lista de erro, caso contrário.</returns>
        [HttpDelete("{idPosicao}")]
        public IActionResult Delete(int idPosicao)
        {
            var resultValidacaoModelState = Utilitarios.Backend.Funcoes.ValidadorModelState.ValidarModelState(this);
            if (!resultValidacaoModelState.IsSucesso)
                return BadRequest(resultValidacaoModelState.ListaRespostaErro);

            // The same delete serves current and scheduled positions; any follow-up changes to
            // schedules or end dates happen in the service.
            var result = _funcionarioPosicaoServico.Delete(idPosicao, AuthorizationManager.GetIdUsuarioLogado(this));

            if (!result.IsSucesso)
                return StatusCode(StatusCodes.Status500InternalServerError, result.ListaRespostaErro);
            else
                return NoContent();
        }

        #endregion
    }
}
