/*
 * A user control holding one report grid. GenerarInformes fills the grid with one team's rows, and
 * the grid's server-side Excel export writes whatever source is bound. LoadData builds a fixed
 * in-memory list and keeps only rows whose IdTeam matches; every row here has IdTeam 1, so other
 * teams get an empty grid.
 */
using Syncfusion.EJ.Export;
using Syncfusion.JavaScript.Web;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Web.UserControls
{
    public partial class DatosInformeGasTeam : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        public void GenerarInformes(int team)
        {
            gridOperacionesTerminadasTipoOperacion.DataSource = LoadData(team);
            // DataBind must follow the DataSource assignment, or the grid is not filled with the
            // new rows.
            gridOperacionesTerminadasTipoOperacion.DataBind();
        }

        private List<Report> LoadData(int team)
        {
            var listReport = new List<Report>();
            listReport.Add(new Report(1, "Altas", 10, 5, 75));
            listReport.Add(new Report(1, "Bajas", 20, 55, 20));
            listReport.Add(new Report(1, "cltas", 30, 6, 85));
            listReport.Add(new Report(1, "dajas", 40, 56, 40));
            listReport.Add(new Report(1, "eltas", 50, 7, 95));
            listReport.Add(new Report(1, "fajas", 60, 57, 60));
            listReport.Add(new Report(1, "gltas", 70, 8, 105));
            listReport.Add(new Report(1, "hajas", 80, 58, 80));
            listReport.Add(new Report(1, "iltas", 90, 9, 115));
            listReport.Add(new Report(1, "jajas", 100, 59, 100));
            listReport.Add(new Report(1, "kltas", 110, 10, 125));
            listReport.Add(new Report(1, "lajas", 120, 60, 120));
            listReport.Add(new Report(1, "mltas", 30, 50, 35));
            listReport.Add(new Report(1, "najas", 40, 70, 75));
            listReport.Add(new Report(1, "oltas", 50, 65, 55));
            listReport.Add(new Report(1, "pajas", 60, 95, 45));
            listReport.Add(new Report(1, "qltas", 70, 55, 35));
            listReport.Add(new Report(1, "rajas", 80, 15, 25));

            // Team 1 keeps all 18 rows; team 3 gets an empty list.
            return listReport.Where(x => x.IdTeam == team).ToList();
        }
        protected void gridOperacionesTerminadasTipoOperacion_ServerExcelExporting(object sender, GridEventArgs e)
        {
            ExcelExport excelExport = new ExcelExport();
            // Exports the grid's model and its current DataSource to Export.xlsx in Excel 2013
            // format with the default theme; on the default page that source is set again on each
            // postback when the tabs are rebuilt.
            excelExport.Export(gridOperacionesTerminadasTipoOperacion.Model, (IEnumerable)gridOperacionesTerminadasTipoOperacion.DataSource, "Export.xlsx", Syncfusion.XlsIO.ExcelVersion.Excel2013, false, true, "default-theme");
        }
    }
}
