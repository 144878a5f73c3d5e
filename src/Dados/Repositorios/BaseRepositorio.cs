/*
 * Generic EF Core repository over FocoContext: Get exposes the DbSet as an unexecuted query,
 * GetById uses Find, and Insert and Update save at once.
 */
using Microsoft.EntityFrameworkCore;
using ValriRex.Foco.Backend.Dados.Entidades;
using ValriRex.Foco.Backend.Dominio.Interfaces.Repositorios;

namespace ValriRex.Foco.Backend.Dados.Repositorios
{
    public class BaseRepositorio<T> : IBaseRepositorio<T> where T : class
    {
        protected readonly FocoContext _context;

        public BaseRepositorio(FocoContext context)
        {
            _context = context;
        }

        public IQueryable<T> Get() => _context.Set<T>();

        /// <summary>
        /// Find returns an entity the context already tracks before it queries the database, and
        /// returns null when nothing matches.
        /// </summary>
        public T? GetById(int id) => _context.Set<T>().Find(id);

        public T Insert(T entidade)
        {
            _context.Set<T>().Add(entidade);
            // SaveChanges here also commits any other changes pending on the same context, not
            // only this entity.
            _context.SaveChanges();
            return entidade;
        }

        public T Update(T entidade)
        {
            _context.Set<T>().Update(entidade);
            _context.SaveChanges();
            return entidade;
        }
    }
}
