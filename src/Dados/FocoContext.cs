using Microsoft.EntityFrameworkCore;
using ValriRex.Foco.Backend.Dominio.Entidades;

namespace ValriRex.Foco.Backend.Dados.Entidades
{
    /// <summary>
    /// Contexto do banco do Foco: uma tabela por entidade de ValriRex.Foco.Backend.Dominio.Entidades, com o nome dela.
    /// </summary>
    public class FocoContext : DbContext
    {
        public FocoContext(DbContextOptions<FocoContext> options) : base(options) { }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            foreach (Type tipo in typeof(Log).Assembly.GetTypes().Where(t => t.Namespace == typeof(Log).Namespace && t.IsClass))
                modelBuilder.Entity(tipo);
        }
    }
}
