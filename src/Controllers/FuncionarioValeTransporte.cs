using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Foco.Backend.DTOs.Interfaces.Servicos;
using ValriRex.Foco.Backend.DTOs.Ordenacoes;
using ValriRex.Utilitarios.Backend.Funcoes;
using System.Collections.Generic;

namespace ValriRex.Foco.Backend.WebApi.Controllers
{
    /// <summary>
    /// The class name has no "Controller" suffix, but [ApiController] with ControllerBase still
    /// makes it a controller, and [controller] in the route becomes the full class name.
    /// </summary>
    [Authorize]
    [Route("api/[controller]")]
    [ApiController]
    public class FuncionarioValeTransporte : ControllerBase
    {
        #region Atributos

        /// <summary>
        /// Set once by the constructor through dependency injection and never reassigned.
        /// </summary>
        private IFuncionarioValeTransporteServico _funcionarioValeTransporteServico;

        #endregion

        #region Construtor

        public FuncionarioValeTransporte(IFuncionarioValeTransporteServico funcionarioValeTransporteServico)
        {
            _funcionarioValeTransporteServico = funcionarioValeTransporteServico;
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Busca os vales transportes do funcionario.
        /// </summary>
        /// <param name="filtro">Objeto com propriedade com strings para pesquisar nas propriedades descrição e no codigo do funcionario vale transporte.</param>
        /// <param name="paginacaoFiltro">Objeto elemento da rota de entrada.</param>
        /// <param name="ordenacao">Objeto possuí como propriedade o campo de efetiva ordenação e se esta ordenação deve ser crescente ou decrescente.</param>
        /// <returns>Lista paginada com os vales transportes do funcionario.</returns>
        [HttpGet]
        [ProducesDefaultResponseType(typeof(RespostaPaginada<ReadFuncionarioValeTransporteDto>))]
        public IActionResult Get([FromQuery] FuncionarioValeTransporteFiltro filtro, [FromQuery] PaginacaoFiltroDto paginacaoFiltro, [FromQuery] FuncionarioValeTransporteOrdenacao ordenacao)
        {
            var resultValidacaoModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultValidacaoModelState.IsSucesso)
                return BadRequest(resultValidacaoModelState.ListaRespostaErro);

            // Filter, paging and sort go to the service unchanged; unlike the vacation controller,
            // a null sort gets no default here.
            var respostaPaginada = _funcionarioValeTransporteServico.Get(filtro, paginacaoFiltro, ordenacao);

            return Ok(respostaPaginada);
        }

        /// <summary>
        /// Busca os vales transportes do funcionario.
        /// </summary>
        /// <param name="filtro">Objeto com propriedade com strings para pesquisar nas propriedades descrição e no codigo do funcionario vale transporte.</param>
        /// <param name="ordenacao">Objeto possuí como propriedade o campo de efetiva ordenação e se esta ordenação deve ser crescente ou decrescente.</param>
        /// <returns>Lista com os vales transportes do funcionario.</returns>
        [HttpGet("Todos")]
        [ProducesDefaultResponseType(typeof(List<ReadFuncionarioValeTransporteDto>))]
        public IActionResult GetTodos([FromQuery] FuncionarioValeTransporteFiltro filtro, [FromQuery] FuncionarioValeTransporteOrdenacao ordenacao)
        {
            var resultValidacaoModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultValidacaoModelState.IsSucesso)
                return BadRequest(resultValidacaoModelState.ListaRespostaErro);

            // A null paging object asks the service for all matching rows, and only the list
            // inside the response is returned.
            var respostaPaginada = _funcionarioValeTransporteServico.Get(filtro, null, ordenacao);

            return Ok(respostaPaginada.ListaOutputDto);
        }

        /// <summary>
        /// Get pelo ID FuncionarioValeTransporte (VALE TRANSPORTE DO FUNCIONARIO).
        /// </summary>
        /// <param name="id">ID da FuncionarioValeTransporte.</param>
        /// <returns>FuncionarioValeTransporte (VALE TRANSPORTE DO FUNCIONARIO) pelo ID.</returns>
        [HttpGet("{id}")]
        [ProducesDefaultResponseType(typeof(ReadFuncionarioValeTransporteDto))]
        public IActionResult GetById(int id)
        {
            var resultValidacaoModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultValidacaoModelState.IsSucesso)
                return BadRequest(resultValidacaoModelState.ListaRespostaErro);
        
            var readFuncionarioValeTransporteDto = _funcionarioValeTransporteServico.GetById(id);

            // A missing allowance answers 204 No Content, not 404.
            if (readFuncionarioValeTransporteDto == null)
                return NoContent();

            return Ok(readFuncionarioValeTransporteDto);
        }
        
        /// <summary>
        /// Insert FuncionarioValeTransporte (VALE TRANSPORTE DO FUNCIONARIO).
        /// </summary>
        /// <param name="createValeTransporteDto">Dto para criação de um FuncionarioValeTransporte (VALE TRANSPORTE DO FUNCIONARIO).</param>
        /// <returns>FuncionarioValeTransporte (VALE TRANSPORTE DO FUNCIONARIO) que foi inserido.</returns>
        [HttpPost]
        [ProducesDefaultResponseType(typeof(ReadFuncionarioValeTransporteDto))]
        public IActionResult Insert([FromBody] CreateFuncionarioValeTransporteDto createValeTransporteDto)
        {
            var resultValidacaoModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultValidacaoModelState.IsSucesso)
                return BadRequest(resultValidacaoModelState.ListaRespostaErro);

            // The signed-in user's id goes to the service to record who created the row.
            var result = _funcionarioValeTransporteServico.Insert(createValeTransporteDto, AuthorizationManager.GetIdUsuarioLogado(this));

            // 201 needs both success and a returned DTO; otherwise the response is 500 with the
            // error list.
            if (result.IsSucesso && result.ValueDto != null)
                return StatusCode(StatusCodes.Status201Created, result.ValueDto);
            else
                return StatusCode(StatusCodes.Status500InternalServerError, result.ListaRespostaErro);
        }

        /// <summary>
        /// Update FuncionarioValeTransporte (VALE TRANSPORTE DO FUNCIONARIO).
        /// </summary>
        /// <param name="id">ID da FuncionarioValeTransporte.</param>
        /// <param name="updateValeTransporteDto">Dto para update do FuncionarioValeTransporte (VALE TRANSPORTE DO FUNCIONARIO).</param>
        /// <returns>Status 200 com o FuncionarioValeTransporte atualizado, caso obtenha sucesso. Status 500 e a lista de erro, caso contrário.</returns>
        [HttpPut("{id}")]
        [ProducesDefaultResponseType(typeof(ReadFuncionarioValeTransporteDto))]
        public IActionResult Update(int id, [FromBody] UpdateFuncionarioValeTransporteDto updateValeTransporteDto)
        {
            var resultValidacaoModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultValidacaoModelState.IsSucesso)
                return BadRequest(resultValidacaoModelState.ListaRespostaErro);

            // The route id and the signed-in user's id go to the service, and any failure is
            // answered with 500.
            var result = _funcionarioValeTransporteServico.Update(id, updateValeTransporteDto, AuthorizationManager.GetIdUsuarioLogado(this));

            if (!result.IsSucesso)
                return StatusCode(StatusCodes.Status500InternalServerError, result.ListaRespostaErro);
            else
                return Ok(result.ValueDto);
        }

        /// <summary>
        /// Delete FuncionarioValeTransporte (VALE TRANSPORTE DO FUNCIONARIO).
        /// </summary>
        /// <param name="id">ID da FuncionarioValeTransporte.</param>
        /// <returns>Status 204 caso obtenha sucesso na exclusão. Caso contrário, a lista de erro.</returns>
        [HttpDelete("{id}")]
        public IActionResult Delete(int id)
        {
            var resultValidacaoModelState = ValidadorModelState.ValidarModelState(this);
            if (!resultValidacaoModelState.IsSucesso)
                return BadRequest(resultValidacaoModelState.ListaRespostaErro);

            // Deletion also records the signed-in user; success returns 204 with an empty body.
            var result = _funcionarioValeTransporteServico.Delete(id, AuthorizationManager.GetIdUsuarioLogado(this));

            if (!result.IsSucesso)
                return StatusCode(StatusCodes.Status500InternalServerError, result.ListaRespostaErro);
            else
                return NoContent();
        }

        #endregion
    }
}
