namespace ValriRex.Foco.Backend.DTOs.Filtros
{
    public class RecargaValeTransporteFiltro
    {
        public string? Descricao { get; set; }
        public bool? Ativo { get; set; }
        /// <summary>
        /// Período usado por GetByPeriodo: as recargas cujo período encontra este.
        /// </summary>
        public DateTime? DataInicio { get; set; }
        public DateTime? DataFim { get; set; }
    }
}
