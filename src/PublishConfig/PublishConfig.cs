namespace ValriRex.Foco.Backend.WebApi.PublishConfig
{
    public class PublishConfig
    {
        /// <summary>
        /// Caminho em que a API irá rodar
        /// <br/> Ex: http://localhost:7002
        /// </summary>
        public string URL { get; set; }
    }
}
