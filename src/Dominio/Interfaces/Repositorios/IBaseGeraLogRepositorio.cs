namespace ValriRex.Foco.Backend.Dominio.Interfaces.Repositorios
{
    /// <summary>
    /// Acesso a uma tabela; cada escrita grava também uma linha de Log com o usuário informado.
    /// </summary>
    public interface IBaseGeraLogRepositorio<T> where T : class
    {
        IQueryable<T> Get();
        T? GetById(int id);
        T Insert(T entidade, int? idUsuario);
        T Update(T entidade, int? idUsuario);
        void Delete(T entidade, int? idUsuario);
    }
}
