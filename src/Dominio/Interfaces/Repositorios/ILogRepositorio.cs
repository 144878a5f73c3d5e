namespace ValriRex.Foco.Backend.Dominio.Interfaces.Repositorios
{
    public interface ILogRepositorio
    {
        /// <summary>
        /// Acrescenta ao contexto a linha de Log da ação sobre a entidade; ela é gravada no próximo SaveChanges.
        /// </summary>
        void Adicionar(object entidade, string acao, int? idUsuario);
    }
}
