using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.WebApi.PublishConfig
{
    public static class ConfigurarPublishApi
    {
        /// <summary>
        /// Configura a Porta de Execução do App, à partir de um arquivo.
        /// <br/>Exemplo:
        /// <br/>
        /// <br/> -> Apontamento do Arquivo:
        /// <br/>  string caminhoArquivo = @"PublishConfig\config_foco.json";
        /// <br/>  ConfigurarPublishApi.ConfigurarPublishApi_Arquivo(ref app, caminhoArquivo);
        /// <br/>
        /// <br/> -> Conteúdo do Arquivo:
        /// <br/>  {
        /// <br/>      "URL": "http://127.0.0.1:7003"
        /// <br/>  }
        /// <br/>
        /// </summary>
        public static void ConfigurarPublishApi_Arquivo(ref WebApplication app, string caminhoArquivo)
        {
            try
            {
                // Caso o Arquivo Não Exista, Executa Como o Console (Mantém as Urls)
                // Obs: A Verificação é Feita Antes da Execução, pois não gera erro ao tentar ler um arquivo não Encontrado.
                if (File.Exists(caminhoArquivo))
                {
                    // The file is trimmed so that a file containing only whitespace counts as
                    // empty.
                    string? json = File.ReadAllText(caminhoArquivo)?.Trim() ?? "";

                    // Caso o Arquivo Esteja Vazio, Executa Como o Console (Mantém as Urls)
                    if (!String.IsNullOrEmpty(json))
                    {
                        PublishConfig config = SerializadorJson.DesserializarJson<PublishConfig>(json);

                        // Executa Apenas Na Porta que o Arquivo Apontar
                        app.Urls.Add(config.URL);
                    }
                }
            }
            catch (Exception ex)
            {
                // Invalid JSON, or a file that cannot be read, surfaces here at startup.
                throw Excecao.LancarExcecao(ex, null);
            }
        }
    }
}
