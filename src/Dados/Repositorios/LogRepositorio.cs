/*
 * Records an audit row for an entity: it reads the entity's current scalar property values from
 * the change tracker, serializes them as JSON and queues a Log entry without saving.
 */
using System.Text.Json;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using ValriRex.Foco.Backend.Dados.Entidades;
using ValriRex.Foco.Backend.Dominio.Entidades;
using ValriRex.Foco.Backend.Dominio.Interfaces.Repositorios;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.Dados.Repositorios
{
    public class LogRepositorio : ILogRepositorio
    {
        private readonly FocoContext _context;

        public LogRepositorio(FocoContext context)
        {
            _context = context;
        }

        public void Adicionar(object entidade, string acao, int? idUsuario)
        {
            EntityEntry entrada = _context.Entry(entidade);

            // Só as colunas da própria entidade, sem as navegações.
            Dictionary<string, object?> registro = entrada.Properties.ToDictionary(p => p.Metadata.Name, p => p.CurrentValue);

            // Tabela holds the CLR class name, not the mapped table name; only Add runs here, so
            // the Log is stored by the next SaveChanges on this context.
            _context.Set<Log>().Add(new Log
            {
                IdUsuario = idUsuario,
                Data = DataHora.DataHoraAtual(),
                Tabela = entrada.Metadata.ClrType.Name,
                Acao = acao,
                Registro = JsonSerializer.Serialize(registro),
            });
        }
    }
}
