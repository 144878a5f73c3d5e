namespace ValriRex.Foco.Backend.DTOs.Filtros
{
    public class FuncionarioValeTransporteFiltro
    {
        /// <summary>
        /// Texto pesquisado na descrição e no código do vale-transporte.
        /// </summary>
        public string? Pesquisa { get; set; }
        public int? IdFuncionario { get; set; }
        public bool? Ativo { get; set; }
    }
}
