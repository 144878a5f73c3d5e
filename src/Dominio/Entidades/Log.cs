/*
 * Entity for the audit rows filled by LogRepositorio.Adicionar: a nullable IdUsuario, Data,
 * Tabela, Acao and the JSON Registro.
 */
using System.ComponentModel.DataAnnotations;

namespace ValriRex.Foco.Backend.Dominio.Entidades
{
    public class Log
    {
        [Key]
        public int IdLog { get; set; }
        public int? IdUsuario { get; set; }
        public DateTime Data { get; set; }
        public string Tabela { get; set; }
        public string Acao { get; set; }
        public string Registro { get; set; }
    }
}
