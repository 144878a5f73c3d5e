/*
 * Keeps each employee's positions as one active record with no parent, plus scheduled records
 * whose IdPosicaoPai points at it. Reads go through the repository's query and are projected to
 * the read DTO. Writes go through the logging repository, so every insert, update and delete also
 * leaves a Log row. After any change to a schedule, AtualizarDataFim recomputes the parent's end
 * date from the schedules that remain.
 */
using AutoMapper;
using ValriRex.Foco.Backend.Dominio.Entidades;
using ValriRex.Foco.Backend.Dominio.Interfaces.Repositorios;
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Foco.Backend.DTOs.Interfaces.Servicos;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.Servicos.Servicos
{
    /// <summary>
    /// Posições do funcionário: uma posição ativa (sem pai) e os agendamentos que a seguem
    /// (IdPosicaoPai aponta para ela).
    /// </summary>
    public class FuncionarioPosicaoServico : BaseServico<FuncionarioPosicao, ReadFuncionarioPosicaoDto>, IFuncionarioPosicaoServico
    {
        public FuncionarioPosicaoServico(IBaseGeraLogRepositorio<FuncionarioPosicao> repositorio, IMapper mapper) : base(repositorio, mapper) { }

        public ReadFuncionarioPosicaoDto? GetByIdPosicao(int id) => GetById(id);

        public IEnumerable<ReadFuncionarioPosicaoDto> GetByIdFuncionario(int idFuncionario, FuncionarioPosicaoFiltro? filtro)
        {
            // With a null filter, only the employee condition applies, so all of that employee's
            // positions are returned.
            IQueryable<FuncionarioPosicao> query = _repositorio.Get().Where(x => x.IdFuncionario == idFuncionario);
            if (filtro?.IdEmpresaCargo != null) query = query.Where(x => x.IdEmpresaCargo == filtro.IdEmpresaCargo);
            if (filtro?.IdEmpresaDepartamento != null) query = query.Where(x => x.IdEmpresaDepartamento == filtro.IdEmpresaDepartamento);
            if (filtro?.Ativo != null) query = query.Where(x => x.Ativo == filtro.Ativo);

            // IdPosicao breaks ties between positions that start on the same date, so the order is
            // stable.
            return _mapper.ProjectTo<ReadFuncionarioPosicaoDto>(query.OrderBy(x => x.DataInicio).ThenBy(x => x.IdPosicao)).ToList();
        }

        public Result<ReadFuncionarioPosicaoDto> Insert(CreateFuncionarioPosicaoDto dto, bool isAgendar, int? idUsuario)
        {
            FuncionarioPosicao posicao = _mapper.Map<FuncionarioPosicao>(dto);
            // A direct insert creates an active position, while a scheduled insert stays inactive
            // until it takes effect.
            posicao.Ativo = !isAgendar;

            if (isAgendar)
            {
                // Agendamento só existe sob a posição ativa do funcionário.
                FuncionarioPosicao? ativa = _repositorio.Get().FirstOrDefault(x => x.IdFuncionario == posicao.IdFuncionario && x.Ativo && x.IdPosicaoPai == null);
                if (ativa == null) return Consulta.Falha<ReadFuncionarioPosicaoDto>("O funcionário não tem posição ativa para agendar.");
                posicao.IdPosicaoPai = ativa.IdPosicao;
            }

            _repositorio.Insert(posicao, idUsuario);
            // Runs after the insert so the new schedule is already saved and counts when the
            // parent's end date is recomputed.
            if (posicao.IdPosicaoPai != null) AtualizarDataFim(posicao.IdPosicaoPai.Value, idUsuario);
            return Resposta(posicao);
        }

        public Result<ReadFuncionarioPosicaoDto> Update(int id, UpdateFuncionarioPosicaoDto dto, bool isAgendar, int? idUsuario)
        {
            // O id da rota prevalece sobre o do DTO.
            dto.IdPosicao = id;
            FuncionarioPosicao? posicao = _repositorio.GetById(id);
            if (posicao == null) return Falha(id);

            if (isAgendar)
            {
                // Um agendamento só tem a posição e a data alteradas.
                if (posicao.IdPosicaoPai == null) return Consulta.Falha<ReadFuncionarioPosicaoDto>($"A posição {id} não é um agendamento.");
                // The profile ignores IdPosicao, so mapping onto the loaded entity keeps its key.
                _mapper.Map(dto, posicao);
                _repositorio.Update(posicao, idUsuario);
                // Recomputed after the update, because a changed start date can change which
                // schedule is now earliest.
                AtualizarDataFim(posicao.IdPosicaoPai.Value, idUsuario);
                return Resposta(posicao);
            }

            // A posição ativa é encerrada, seus agendamentos apagados, e a nova passa a ser a ativa.
            if (!posicao.Ativo || posicao.IdPosicaoPai != null) return Consulta.Falha<ReadFuncionarioPosicaoDto>($"A posição {id} não está ativa.");
            // Schedules are deleted one by one, and each deletion writes its own Log row.
            foreach (FuncionarioPosicao agendamento in GetAgendamentos(id)) _repositorio.Delete(agendamento, idUsuario);

            posicao.Ativo = false;
            // The old position ends exactly when the new one begins.
            posicao.DataFim = dto.DataInicio;
            _repositorio.Update(posicao, idUsuario);

            // The profile ignores IdPosicao, so it stays at its default and the insert gets a
            // newly generated key instead of reusing the closed position's id.
            FuncionarioPosicao nova = _mapper.Map<FuncionarioPosicao>(dto);
            nova.IdFuncionario = posicao.IdFuncionario;
            nova.Ativo = true;
            return Resposta(_repositorio.Insert(nova, idUsuario));
        }

        /// <summary>
        /// Apaga a posição e os seus agendamentos; a data de fim da posição ativa acompanha os agendamentos que restam.
        /// </summary>
        public override Result Delete(int id, int? idUsuario)
        {
            FuncionarioPosicao? posicao = _repositorio.GetById(id);
            if (posicao == null) return Falha(id);

            // Deleting a schedule finds no children here, so only the position itself is removed.
            foreach (FuncionarioPosicao agendamento in GetAgendamentos(id)) _repositorio.Delete(agendamento, idUsuario);
            _repositorio.Delete(posicao, idUsuario);
            // Runs after the delete so the removed schedule is left out of the parent's new end
            // date.
            if (posicao.IdPosicaoPai != null) AtualizarDataFim(posicao.IdPosicaoPai.Value, idUsuario);

            return new Result { IsSucesso = true };
        }

        private List<FuncionarioPosicao> GetAgendamentos(int idPosicao) => _repositorio.Get().Where(x => x.IdPosicaoPai == idPosicao).ToList();

        /// <summary>
        /// A posição ativa termina no início do agendamento mais próximo; sem agendamentos, fica sem data de fim.
        /// </summary>
        private void AtualizarDataFim(int idPosicaoPai, int? idUsuario)
        {
            FuncionarioPosicao? pai = _repositorio.GetById(idPosicaoPai);
            if (pai == null) return;

            // The cast to DateTime? makes Min return null on an empty list instead of throwing.
            // For example, with schedules starting on the 10th and the 5th, DataFim becomes the
            // 5th.
            pai.DataFim = GetAgendamentos(idPosicaoPai).Min(x => (DateTime?)x.DataInicio);
            _repositorio.Update(pai, idUsuario);
        }
    }

    public class FuncionarioPosicaoProfile : Profile
    {
        public FuncionarioPosicaoProfile()
        {
            CreateMap<FuncionarioPosicao, ReadFuncionarioPosicaoDto>();
            CreateMap<CreateFuncionarioPosicaoDto, FuncionarioPosicao>();
            // Without this ignore, mapping an update DTO could overwrite the key of a tracked
            // entity.
            CreateMap<UpdateFuncionarioPosicaoDto, FuncionarioPosicao>().ForMember(d => d.IdPosicao, o => o.Ignore());
        }
    }
}
