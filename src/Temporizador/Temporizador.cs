/*
 * Runs a background loop that, about every fifteen minutes, builds notifications for upcoming
 * vacations, experience-contract renewals and expiries, and the ends of leaves. Each pass opens
 * one DI scope and runs the four generators in a fixed order. Each generator reads its
 * notification type, stops if that type is inactive, turns the type's period into a date window
 * through GetData, fetches the matching records and formats one description per record.
 * CriarNotificacao then sends every description to each user of every profile linked to that type,
 * at most once per user, type and day. Errors inside a pass are printed to the console and the
 * loop goes on.
 */
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.EntityFrameworkCore;
using ValriRex.Foco.Backend.DTOs.DTOs;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Foco.Backend.DTOs.Interfaces.Servicos;
using ValriRex.Foco.Backend.WebApi.PublishConfig;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.WebApi.Temporizador
{
    public static class Temporizador
    {
        #region Const

        /// <summary>
        /// Tempo em que o temporizador roda
        /// </summary>
        private const int _tempoTick = 900000; // 15 Minutos (1min = 60.000ms);

        // IDS
        private const int _idTipoNotificacaoFerias = 1;
        /// <summary>
        /// The type IDs don't follow generator order: expiry (DataLimite02) is 2 and renewal
        /// (DataLimite01) is 4. Each ID is passed to GetById, used as a filter and stored as the
        /// IdTipoNotificacao of the new notifications.
        /// </summary>
        private const int _idTipoNotificacaoExperienciaLimite02 = 2;
        private const int _idTipoNotificacaoAfastamento = 3;
        private const int _idTipoNotificacaoExperienciaLimite01 = 4;

        #endregion

        #region Metodos

        /// <summary>
        /// Inicia o temporizador de gerar as notificações
        /// </summary>
        public static void IniciarTemporizador(WebApplication app)
        {
            // Start returns at once. The new thread runs GerarNotificacao only up to its first
            // await, and later iterations continue on whatever thread resumes the awaited timer or
            // delay.
            Thread t = new Thread(() =>
            {
                GerarNotificacao(app);
            });

            t.Start();
        }

        /// <summary>
        /// Declared async void, so no caller can await it or observe its exceptions. Every failure
        /// is handled by the two catch blocks inside it.
        /// </summary>
        private static async void GerarNotificacao(WebApplication app)
        {
            try
            {
                using PeriodicTimer timer = new PeriodicTimer(TimeSpan.FromSeconds(3));

                // The first pass starts about 3 seconds after start-up. During the 15-minute delay
                // the timer holds at most one pending tick, so this await completes at once
                // afterwards and successful passes end up about 15 minutes apart.
                while (await timer.WaitForNextTickAsync())
                {
                    try
                    {
                        // One scope per pass: services resolved from it are shared by the four
                        // generators of this pass and released when the scope is disposed, before
                        // the delay.
                        using (IServiceScope scope = app.Services.CreateScope())
                        {
                            // The generators run in sequence. If one throws, the remaining
                            // generators of this pass are skipped and control jumps to the inner
                            // catch.
                            GerarNotificacao_Ferias(scope);
                            GerarNotificacao_ExperienciaLimite_Renovacao(scope);
                            GerarNotificacao_ExperienciaLimite_Vencimento(scope);
                            GerarNotificacao_Afastamento(scope);
                        }

                        // This delay is skipped when the pass throws, so after a failure the next
                        // pass starts at the next 3-second tick instead of 15 minutes later.
                        await Task.Delay(_tempoTick);
                    }
                    catch (Exception ex)
                    {
                        // Only the message is printed, and the while loop keeps running.
                        Console.WriteLine("\r\nException: " + ex.Message + "\r\n");
                    }
                }

            }
            catch (Exception ex)
            {
                // This is reached only if the timer itself fails. The loop has then ended, and no
                // more notifications are generated until IniciarTemporizador runs again.
                Console.WriteLine("\r\nException: " + ex.Message + "\r\n");
            }
        }

        /// <summary>
        /// Fans the descriptions out as follows: profile links of this type, then the users of each
        /// profile, then for each user every description is inserted, but only if that user has no
        /// notification of this type today. Example: 3 vacation descriptions and one linked profile
        /// with 2 users, none of them notified today, give 6 inserts. A later pass on the same day
        /// inserts nothing for them, even if new records have appeared.
        /// </summary>
        private static void CriarNotificacao(IServiceScope scope, List<string> listaDescNotificacao, int idTipoNotificacao)
        {
            try
            {
                // Obtém o Serviço e Data Atual
                INotificacaoServico notificacaoServico = scope.ServiceProvider.GetRequiredService<INotificacaoServico>();
                // A single timestamp serves both the same-day check and the Data of every
                // notification inserted in this call.
                DateTime dataAtual = DataHora.DataAtual();
                IEnumerable<ReadUsuarioPerfilNotificacaoDto> listaPerfilNotificacao = GetPerfilNotificacaoByTipo(scope, idTipoNotificacao);

                // Lista de Perfis
                foreach (ReadUsuarioPerfilNotificacaoDto perfilNotificacao in listaPerfilNotificacao)
                {
                    IEnumerable<ReadUsuarioDto_Perfil> listaUsuario = GetUsuarioByIdPerfil(scope, perfilNotificacao.IdPerfil);

                    // Lista de Usuario Do Perfil
                    foreach (ReadUsuarioDto_Perfil usuario in listaUsuario)
                    {
                        int idUsuario = usuario.Id;

                        // Gera Uma Notificação Caso Não Exista Nenhuma No Mesmo Dia
                        int totalNotificacaoNoDia = CountNotificacaoByTipoNotificacao(notificacaoServico, idUsuario, idTipoNotificacao, dataAtual);

                        // Any notification of this type already present today, even one about a
                        // different record, blocks all of today's descriptions for this user until
                        // the next day.
                        if (totalNotificacaoNoDia == 0)
                        {
                            // CREATE NOTIFICAÇÃO
                            foreach (string descNotificacao in listaDescNotificacao)
                            {
                                // Every notification is created unread, with IsVisualizado set to
                                // false.
                                CreateNotificacaoDto createNotificacaoDto = new()
                                {
                                    Descricao = descNotificacao,
                                    Data = dataAtual,
                                    IdUsuario = idUsuario,
                                    IsVisualizado = false,
                                    IdTipoNotificacao = idTipoNotificacao,
                                };

                                // Inserindo no Banco de Dados
                                notificacaoServico.Insert(createNotificacaoDto, null);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is passed to Excecao.LancarExcecao and rethrown. It then travels
                // through the calling generator's catch up to the loop's catch.
                throw Excecao.LancarExcecao(ex, "");
            }
        }

        #region GerarNotificacao

        /// <summary>
        /// Vacation notices, built from records whose DataInicio falls inside the GetData window.
        /// </summary>
        private static void GerarNotificacao_Ferias(IServiceScope scope)
        {
            try
            {
                int idTipoNotificacao = _idTipoNotificacaoFerias;
                // GetNotificacaoTipo returns a new DTO when the ID isn't found, so Ativo can be
                // read without a null check.
                ReadNotificacaoTipoDto tipoNotificacao = GetNotificacaoTipo(scope, idTipoNotificacao);

                // Se estiver Desativado, não faz nada
                if (!tipoNotificacao.Ativo) return;

                // A null period is treated as 0. GetData explains how a period of 0 becomes a
                // window.
                int periodoNotificacao = tipoNotificacao.PeriodoNotificacao ?? 0;
                IEnumerable<ReadFuncionarioFeriasDto> lista = GetFeriasByPeriodoNotificacao(scope, periodoNotificacao);

                // Quantidade de Férias Encontradas
                if (lista.Count() > 0)
                {
                    // Reached only when records exist, so an empty result triggers no profile,
                    // user or notification queries.
                    List<string> listaDescNotificacao = new List<string>();
                    foreach (ReadFuncionarioFeriasDto item in lista)
                    {
                        // A null DataInicio leaves the date blank, so the text ends with "começa
                        // no dia .".
                        string descNotificacao = $"As férias do funcionário '{item.NomeCompletoFuncionario}' " +
                                                 $"começa no dia {item.DataInicio?.ToString("dd/MM/yyyy")}.";

                        listaDescNotificacao.Add(descNotificacao);
                    }

                    // All descriptions go out together, so every user receives the whole batch in
                    // one pass.
                    CriarNotificacao(scope, listaDescNotificacao, idTipoNotificacao);
                }
            }
            catch (Exception ex)
            {
                throw Excecao.LancarExcecao(ex, "");
            }
        }

        /// <summary>
        /// Renewal notices for type ID 4, built from experience records whose DataLimite01 falls
        /// inside the window.
        /// </summary>
        private static void GerarNotificacao_ExperienciaLimite_Renovacao(IServiceScope scope)
        {
            try
            {
                int idTipoNotificacao = _idTipoNotificacaoExperienciaLimite01;
                ReadNotificacaoTipoDto tipoNotificacao = GetNotificacaoTipo(scope, idTipoNotificacao);

                // Se estiver Desativado, não faz nada
                if (!tipoNotificacao.Ativo) return;

                int periodoNotificacao = tipoNotificacao.PeriodoNotificacao ?? 0;
                IEnumerable<ReadFuncionarioExperienciaDto> lista = GetExperienciaByPeriodoLimite_Renovacao(scope, periodoNotificacao);

                // Quantidade de Experiências Encontradas
                if (lista.Count() > 0)
                {
                    List<string> listaDescNotificacao = new List<string>();
                    foreach (ReadFuncionarioExperienciaDto item in lista)
                    {
                        // This text says RENOVAÇÃO and shows DataLimite01. The expiry generator
                        // shows DataLimite02 instead.
                        string descNotificacao = $"O contrato de experiência do funcionário " +
                                                 $"'{item.NomeCompletoFuncionario}' está agendado para RENOVAÇÃO " +
                                                 $"no dia {item.DataLimite01?.ToString("dd/MM/yyyy")}.";

                        listaDescNotificacao.Add(descNotificacao);
                    }

                    CriarNotificacao(scope, listaDescNotificacao, idTipoNotificacao);
                }
            }
            catch (Exception ex)
            {
                throw Excecao.LancarExcecao(ex, "");
            }
        }
        
        /// <summary>
        /// Expiry notices for type ID 2, built from experience records whose DataLimite02 falls
        /// inside the window.
        /// </summary>
        private static void GerarNotificacao_ExperienciaLimite_Vencimento(IServiceScope scope)
        {
            try
            {
                int idTipoNotificacao = _idTipoNotificacaoExperienciaLimite02;
                ReadNotificacaoTipoDto tipoNotificacao = GetNotificacaoTipo(scope, idTipoNotificacao);

                // Se estiver Desativado, não faz nada
                if (!tipoNotificacao.Ativo) return;

                int periodoNotificacao = tipoNotificacao.PeriodoNotificacao ?? 0;
                IEnumerable<ReadFuncionarioExperienciaDto> lista = GetExperienciaByPeriodoLimite_Vencimento(scope, periodoNotificacao);

                // Quantidade de Experiências Encontradas
                if (lista.Count() > 0)
                {
                    List<string> listaDescNotificacao = new List<string>();
                    foreach (ReadFuncionarioExperienciaDto item in lista)
                    {
                        string descNotificacao = $"O contrato de experiência do funcionário " +
                                                 $"'{item.NomeCompletoFuncionario}' irá VENCER" +
                                                 $" no dia {item.DataLimite02?.ToString("dd/MM/yyyy")}.";

                        listaDescNotificacao.Add(descNotificacao);
                    }

                    CriarNotificacao(scope, listaDescNotificacao, idTipoNotificacao);
                }
            }
            catch (Exception ex)
            {
                throw Excecao.LancarExcecao(ex, "");
            }
        }

        /// <summary>
        /// Leave notices for type ID 3, built from records whose DataFim falls inside the window.
        /// </summary>
        private static void GerarNotificacao_Afastamento(IServiceScope scope)
        {
            try
            {
                int idTipoNotificacao = _idTipoNotificacaoAfastamento;
                ReadNotificacaoTipoDto tipoNotificacao = GetNotificacaoTipo(scope, idTipoNotificacao);

                // Se estiver Desativado, não faz nada
                if (!tipoNotificacao.Ativo) return;

                int periodoNotificacao = tipoNotificacao.PeriodoNotificacao ?? 0;
                IEnumerable<ReadFuncionarioAfastamentoDto> lista = GetAfastamentoByPeriodoNotificacao(scope, periodoNotificacao);

                // Quantidade de Afastamentos Encontrados
                if (lista.Count() > 0)
                {
                    List<string> listaDescNotificacao = new List<string>();
                    foreach (ReadFuncionarioAfastamentoDto item in lista)
                    {
                        // The date shown is DataFim, the same field the window filter checks.
                        string descNotificacao = $"O afastamento do funcionário '{item.NomeCompletoFuncionario}' " +
                                                 $"termina no dia {item.DataFim?.ToString("dd/MM/yyyy")}.";

                        listaDescNotificacao.Add(descNotificacao);
                    }

                    CriarNotificacao(scope, listaDescNotificacao, idTipoNotificacao);
                }
            }
            catch (Exception ex)
            {
                throw Excecao.LancarExcecao(ex, "");
            }
        }
        #endregion

        #region Servicos / Respostas

        /// <summary>
        /// Returns the profile links for this notification type. A null list becomes empty, so the
        /// caller's loop simply does nothing.
        /// </summary>
        private static IEnumerable<ReadUsuarioPerfilNotificacaoDto> GetPerfilNotificacaoByTipo(IServiceScope scope, int idTipoNotificacao)
        {
            IUsuarioPerfilNotificacaoServico usuarioPerfilNotificacaoServico = scope.ServiceProvider.GetRequiredService<IUsuarioPerfilNotificacaoServico>();

            UsuarioPerfilNotificacaoFiltro usuarioPerfilNotificacaoFiltro = new()
            {
                IdTipoNotificacao = idTipoNotificacao,
            };

            RespostaPaginada<ReadUsuarioPerfilNotificacaoDto> resposta = usuarioPerfilNotificacaoServico.Get(usuarioPerfilNotificacaoFiltro);

            return resposta.ListaOutputDto ?? new List<ReadUsuarioPerfilNotificacaoDto>();
        }

        /// <summary>
        /// Only IdPerfil is set on the filter, so every user returned for the profile is a
        /// candidate recipient.
        /// </summary>
        private static IEnumerable<ReadUsuarioDto_Perfil> GetUsuarioByIdPerfil(IServiceScope scope, int idPerfil)
        {
            IUsuarioServico usuarioServico = scope.ServiceProvider.GetRequiredService<IUsuarioServico>();

            UsuarioFiltro usuarioFiltro = new()
            {
                IdPerfil = idPerfil,
            };

            RespostaPaginada<ReadUsuarioDto_Perfil> resposta = usuarioServico.Get(usuarioFiltro);

            return resposta.ListaOutputDto ?? new List<ReadUsuarioDto_Perfil>();
        }

        /// <summary>
        /// Counts this user's notifications of this type stamped on the calendar day of dataAtual,
        /// from 00:00:00 to 23:59:59. CriarNotificacao only compares the result with zero.
        /// </summary>
        private static int CountNotificacaoByTipoNotificacao(INotificacaoServico notificacaoServico, int idUsuario, int idTipoNotificacao, DateTime dataAtual)
        {
            // Notificações Do Dia (Sem Horário Que a Notificação foi Feita)
            DateTime dataMinimo = new DateTime(dataAtual.Year, dataAtual.Month, dataAtual.Day);
            DateTime dataMaximo = new DateTime(dataAtual.Year, dataAtual.Month, dataAtual.Day, 23, 59, 59);

            NotificacaoFiltro notificacaoFiltro = new()
            {
                IdUsuario = idUsuario,
                IdTipoNotificacao = idTipoNotificacao,
                DataMinimo = dataMinimo,
                DataMaximo = dataMaximo,
            };

            RespostaPaginada<ReadNotificacaoDto> resposta = notificacaoServico.Get(notificacaoFiltro);

            // The response's TotalLinhas is used as the count.
            return resposta.TotalLinhas;
        }

        /// <summary>
        /// Looks up the notification type by ID, and returns a new DTO instead of null when none is
        /// found.
        /// </summary>
        private static ReadNotificacaoTipoDto GetNotificacaoTipo(IServiceScope scope, int idTipoNotificacao)
        {
            INotificacaoTipoServico notificacaoTipoServico = scope.ServiceProvider.GetRequiredService<INotificacaoTipoServico>();

            ReadNotificacaoTipoDto? dto = notificacaoTipoServico.GetById(idTipoNotificacao);

            return dto ?? new ReadNotificacaoTipoDto();
        }

        /// <summary>
        /// Obtém todas assimilações de férias, buscando pelo periodo da notificação
        /// </summary>
        private static IEnumerable<ReadFuncionarioFeriasDto> GetFeriasByPeriodoNotificacao(IServiceScope scope, int periodoNotificacao)
        {
            IFuncionarioFeriasServico funcionarioFeriasServico = scope.ServiceProvider.GetRequiredService<IFuncionarioFeriasServico>();

            // Ferias records match when their DataInicio lies between the two bounds.
            GetData(periodoNotificacao, out DateTime dataMinimo, out DateTime dataMaximo);

            FuncionarioFeriasFiltro funcionarioFeriasFiltro = new()
            {
                DataInicioMinimo = dataMinimo,
                DataInicioMaximo = dataMaximo,
            };

            RespostaPaginada<ReadFuncionarioFeriasDto> resposta = funcionarioFeriasServico.Get(funcionarioFeriasFiltro);

            return resposta.ListaOutputDto ?? new List<ReadFuncionarioFeriasDto>();
        }

        /// <summary>
        /// Obtém todas assimilações de experiencia, buscando pelo periodo da notificação
        /// </summary>
        private static IEnumerable<ReadFuncionarioExperienciaDto> GetExperienciaByPeriodoLimite_Renovacao(IServiceScope scope, int periodoNotificacao)
        {
            IFuncionarioExperienciaServico funcionarioExperienciaServico = scope.ServiceProvider.GetRequiredService<IFuncionarioExperienciaServico>();
            GetData(periodoNotificacao, out DateTime dataMinimo, out DateTime dataMaximo);

            // Both experience queries also require AtivoFuncionario to be true and IsEfetivado to
            // be false, so records that fail either condition never produce a notice.
            FuncionarioExperienciaFiltro funcionarioExperienciaFiltro = new()
            {
                DataLimite01Minimo = dataMinimo,
                DataLimite01Maximo = dataMaximo,

                AtivoFuncionario = true,
                IsEfetivado = false,
            };

            RespostaPaginada<ReadFuncionarioExperienciaDto> resposta = funcionarioExperienciaServico.Get(funcionarioExperienciaFiltro);
            return resposta.ListaOutputDto ?? new List<ReadFuncionarioExperienciaDto>();
        }

        /// <summary>
        /// Obtém todas assimilações de experiencia, buscando pelo periodo da notificação
        /// </summary>
        private static IEnumerable<ReadFuncionarioExperienciaDto> GetExperienciaByPeriodoLimite_Vencimento(IServiceScope scope, int periodoNotificacao)
        {
            IFuncionarioExperienciaServico funcionarioExperienciaServico = scope.ServiceProvider.GetRequiredService<IFuncionarioExperienciaServico>();

            GetData(periodoNotificacao, out DateTime dataMinimo, out DateTime dataMaximo);

            // This filter is the same as the renewal filter, except that it checks DataLimite02
            // instead of DataLimite01.
            FuncionarioExperienciaFiltro funcionarioExperienciaFiltro = new()
            {
                DataLimite02Minimo = dataMinimo,
                DataLimite02Maximo = dataMaximo,

                AtivoFuncionario = true,
                IsEfetivado = false,
            };

            RespostaPaginada<ReadFuncionarioExperienciaDto> resposta = funcionarioExperienciaServico.Get(funcionarioExperienciaFiltro);

            return resposta.ListaOutputDto ?? new List<ReadFuncionarioExperienciaDto>();
        }

        /// <summary>
        /// Obtém todas assimilações de afastamento, buscando pelo periodo da notificação
        /// </summary>
        private static IEnumerable<ReadFuncionarioAfastamentoDto> GetAfastamentoByPeriodoNotificacao(IServiceScope scope, int periodoNotificacao)
        {
            IFuncionarioAfastamentoServico funcionarioAfastamentoServico = scope.ServiceProvider.GetRequiredService<IFuncionarioAfastamentoServico>();

            GetData(periodoNotificacao, out DateTime dataMinimo, out DateTime dataMaximo);

            // Leaves match on DataFim, meaning on when they end rather than when they start.
            FuncionarioAfastamentoFiltro funcionarioAfastamentoFiltro = new()
            {
                DataFimMinimo = dataMinimo,
                DataFimMaximo = dataMaximo,
            };

            RespostaPaginada<ReadFuncionarioAfastamentoDto> resposta = funcionarioAfastamentoServico.Get(funcionarioAfastamentoFiltro);

            return resposta.ListaOutputDto ?? new List<ReadFuncionarioAfastamentoDto>();
        }
        #endregion

        /// <summary>
        /// Turns a period into the window [dataMinimo, dataMaximo]. Example: at day D, 14:00, with
        /// period 5, if DiasUteisAdicionar returns day D+7, the window runs from D+1 00:00:00 to
        /// D+7 23:59:59. Records dated today are left out unless the window collapses as described
        /// below.
        /// </summary>
        private static void GetData(int periodoNotificacao, out DateTime dataMinimo, out DateTime dataMaximo)
        {
            try
            {
                DateTime dataAtual = DataHora.DataAtual();
                // The window starts at midnight tomorrow, so events stamped at any time tomorrow fall in it.
                dataMinimo = dataAtual.Date.AddDays(1);
                // The period is added to the current moment through DataHora.DiasUteisAdicionar.
                // Only the calendar day of that result is kept.
                dataMaximo = DataHora.DiasUteisAdicionar(dataAtual, periodoNotificacao);

                // Stretches the maximum to the last second of its day, so records stamped at any
                // time on that day still match.
                dataMaximo = new DateTime(dataMaximo.Year, dataMaximo.Month, dataMaximo.Day, 23, 59, 59);

                // With a period of 0, the maximum falls before tomorrow; in that case the window
                // is today, from midnight, so that the range never becomes inverted.
                dataMinimo = dataMaximo < dataMinimo ? dataMaximo.Date : dataMinimo;
            }
            catch (Exception ex)
            {
                // On failure the out parameters are never used, because the rethrown error ends
                // the calling generator.
                throw Excecao.LancarExcecao(ex, "");
            }
        }

        #endregion
    }
}
