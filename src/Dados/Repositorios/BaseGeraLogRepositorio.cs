using Microsoft.EntityFrameworkCore.Storage;
using ValriRex.Foco.Backend.Dados.Entidades;
using ValriRex.Foco.Backend.Dominio.Interfaces.Repositorios;

namespace ValriRex.Foco.Backend.Dados.Repositorios
{
    /// <summary>
    /// Repositório que grava, junto com cada escrita, a linha de Log (tabela, ação, registro e usuário).
    /// </summary>
    public class BaseGeraLogRepositorio<T> : IBaseGeraLogRepositorio<T> where T : class
    {
        private readonly FocoContext _context;
        private readonly ILogRepositorio _logRepositorio;

        public BaseGeraLogRepositorio(FocoContext context, ILogRepositorio logRepositorio)
        {
            _context = context;
            _logRepositorio = logRepositorio;
        }

        public IQueryable<T> Get() => _context.Set<T>();

        public T? GetById(int id) => _context.Set<T>().Find(id);

        public T Insert(T entidade, int? idUsuario)
        {
            // O id gerado só existe depois de salvar: a entidade e o seu Log vão na mesma transação.
            using IDbContextTransaction transacao = _context.Database.BeginTransaction();
            _context.Set<T>().Add(entidade);
            _context.SaveChanges();
            _logRepositorio.Adicionar(entidade, "INSERT", idUsuario);
            _context.SaveChanges();
            transacao.Commit();
            return entidade;
        }

        public T Update(T entidade, int? idUsuario)
        {
            _context.Set<T>().Update(entidade);
            _logRepositorio.Adicionar(entidade, "UPDATE", idUsuario);
            _context.SaveChanges();
            return entidade;
        }

        public void Delete(T entidade, int? idUsuario)
        {
            _logRepositorio.Adicionar(entidade, "DELETE", idUsuario);
            _context.Set<T>().Remove(entidade);
            _context.SaveChanges();
        }
    }
}
