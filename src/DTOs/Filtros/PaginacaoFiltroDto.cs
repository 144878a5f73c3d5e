namespace ValriRex.Foco.Backend.DTOs.Filtros
{
    /// <summary>
    /// Página pedida (a partir de 1) e seu tamanho. Um objeto nulo pede todas as linhas.
    /// </summary>
    public class PaginacaoFiltroDto
    {
        public int NumeroPagina { get; set; } = 1;
        public int TamanhoPagina { get; set; } = 10;
    }
}
