/*
 * Serves read-only HTTP endpoints over the records of IFuncionarioMotivoInativacaoServico: a full
 * list optionally narrowed by an ativo flag, and a lookup by id. Each action first runs the shared
 * model-state validator and answers 400 with its error list on failure. Only then does it delegate
 * to the injected service and wrap the result in an HTTP response.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Interfaces.Servicos;
using System.Collections.Generic;

namespace ValriRex.Foco.Backend.WebApi.Controllers
{
    [Authorize]
    [Route("api/[controller]")]
    [ApiController]
    public class FuncionarioMotivoInativacaoController : ControllerBase
    {
        #region Atributos

        /// <summary>
        /// Set only in the constructor by dependency injection and read by both actions.
        /// </summary>
        private IFuncionarioMotivoInativacaoServico _motivoInativacaoServico;

        #endregion

        #region Construtor

        /// <summary>
        /// Construtor.
        /// </summary>
        /// <param name="motivoInativacaoServico">Serviço com as regras de negócio para acesso e escrita dos dados da classe de domínio.</param>
        public FuncionarioMotivoInativacaoController(IFuncionarioMotivoInativacaoServico motivoInativacaoServico)
        {
            _motivoInativacaoServico = motivoInativacaoServico;
        }

        #endregion

        /// <summary>
        /// ativo is optional and passed to the service unchanged, null included, so any filtering
        /// by it happens there.
        /// </summary>
        [HttpGet("todos")]
        [ProducesDefaultResponseType(typeof(List<ReadFuncionarioMotivoInativacaoDto>))]
        public IActionResult GetTodos(bool? ativo)
        {
            var resultValidacaoModelState = Utilitarios.Backend.Funcoes.ValidadorModelState.ValidarModelState(this);
            if (!resultValidacaoModelState.IsSucesso)
                return BadRequest(resultValidacaoModelState.ListaRespostaErro);

            var readFuncionarioMotivoInativacaoDtoLista = _motivoInativacaoServico.GetTodos(ativo);

            return Ok(readFuncionarioMotivoInativacaoDtoLista);
        }

        [HttpGet("{id}")]
        [ProducesDefaultResponseType(typeof(ReadFuncionarioMotivoInativacaoDto))]
        public IActionResult GetById(int id)
        {
            var resultValidacaoModelState = Utilitarios.Backend.Funcoes.ValidadorModelState.ValidarModelState(this);
            if (!resultValidacaoModelState.IsSucesso)
                return BadRequest(resultValidacaoModelState.ListaRespostaErro);

            var readFuncionarioMotivoInativacao = _motivoInativacaoServico.GetById(id);

            // An unknown id answers 204 No Content rather than 404, as the id lookups in the other
            // controllers do.
            if (readFuncionarioMotivoInativacao == null)
                return NoContent();

            return Ok(readFuncionarioMotivoInativacao);
        }
    }
}
