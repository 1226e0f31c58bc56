/*
 * Holds one row of a team's report: team id, operation type, success and failure counts and a
 * success percentage, stored as given rather than computed.
 */
using System.Web;

namespace Web
{
    public class Report
    {
        public int IdTeam { get; set; }
        public string TipoOperacion { get; set; }
        public int Exito { get; set; }
        public int NoExito { get; set; }
        public int PorcentajeExito { get; set; }

        public Report(int idTeam, string tipoOperacion, int exito, int noExito, int porcentajeExito)
        {
            IdTeam = idTeam;
            TipoOperacion = tipoOperacion;
            Exito = exito;
            NoExito = noExito;
            PorcentajeExito = porcentajeExito;
        }
    }
}
