namespace ValriRex.Foco.Backend.Dominio.Interfaces.Repositorios
{
    /// <summary>
    /// Acesso a uma tabela, sem gerar log.
    /// </summary>
    public interface IBaseRepositorio<T> where T : class
    {
        IQueryable<T> Get();
        T? GetById(int id);
        T Insert(T entidade);
        T Update(T entidade);
    }
}
