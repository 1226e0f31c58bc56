/*
 * Lets the user pick teams in a dropdown and builds one tab per chosen team, each tab holding a
 * report control bound to that team's rows. Chosen ids come from the dropdown's comma-separated
 * value, with the "Check all" id 0 dropped. Dynamically added tabs are lost between requests, so
 * Page_Load rebuilds them from the current selection on every postback. The button click then
 * clears and rebuilds them, or records a model error when nothing is chosen.
 */
using Syncfusion.JavaScript.Web;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web.UserControls;

namespace Web
{
    public partial class _Default : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Tabs built in a click are gone on the next postback, so the selected teams' tabs are
            // built again before their grids' events are raised.
            if (IsPostBack && !string.IsNullOrEmpty(ddlTeam.Value))
            {
                CrearTabs(GetSelectedTeams().Select(x => x.Id));
            }
        }

        protected void btnGenerarInforme_Click(object sender, ButtonEventArgs e)
        {
            CreateReports();

        }
        public List<Team> GetTeams()
        {
            var teams = new List<Team>()
            {
                new Team(1, "Castellon"),
                new Team(2, "Valencia"),
                new Team(3, "Alicante"),
                new Team(4, "Barcelona"),
                new Team(5, "Madrid"),
                new Team(6, "Bilbao"),
                new Team(7, "Vitoria"),
                new Team(8, "Caceres"),
                new Team(9, "Cuenca"),
                new Team(10, "Leon"),
                new Team(11, "Sevilla"),
                new Team(12, "Galicia"),
                new Team(13, "Logroño"),
                new Team(14, "Mallorca"),
            };
            // "Check all" goes first with id 0; GetSelectedTeams drops ids of 0 or less, so
            // choosing only it yields no teams.
            teams.Insert(0, new Team(0, "Check all"));
            return teams;
        }

        public List<Team> GetSelectedTeams()
        {
            // Returns null on an empty selection, so both callers test ddlTeam.Value themselves
            // before calling Select on the result.
            if (string.IsNullOrEmpty(ddlTeam.Value)) return null;

            // For a value of "0,3,5" this gives {3, 5}; any part that isn't an integer makes
            // int.Parse throw.
            var teamsId = ddlTeam.Value.Split(',').Where(valor => int.Parse(valor) > 0).Select(int.Parse).ToArray();

            // The result keeps the GetTeams order, not the selection order, and a repeated id
            // still matches its team once.
            return GetTeams().Where(x => teamsId.Contains(x.Id)).ToList();
        }
        private void CreateReports()
        {
            // An empty selection only records a model error for the validation summary, and no
            // report is built; else each selected team gets its tab.
            if (string.IsNullOrEmpty(ddlTeam.Value))
            {
                this.ModelState.AddModelError("", "Debe seleccionar almenos algún Team para generar el informe");
            }
            else
            {
                CrearTabs(GetSelectedTeams().Select(x => x.Id));
            }
        }
        private void CrearTabs(IEnumerable<int> teams)
        {
            // Clearing first matters because on a click Page_Load has already built these tabs,
            // and adding again would double them.
            tabTeams.Items.Clear();
            foreach (var team in teams)
            {
                tabTeams.Items.Add(CrearTabTeam(team));
            }
        }

        private TabItem CrearTabTeam(int team)
        {
            var tab = new TabItem();
            tab.Text = team.ToString();
            // Text and ID are both the numeric id, for example "3", so rebuilding from the same
            // selection yields the same IDs.
            tab.ID = team.ToString();


            // A new control is loaded for each tab, and its grid is bound before the control is
            // added to the tab.
            var datosInforme = (DatosInformeGasTeam)this.LoadControl("~/UserControls/DatosInformeGasTeam.ascx");
            datosInforme.GenerarInformes(team);
            tab.ContentSection.Controls.Add(datosInforme);

            return tab;
        }

        protected void lbCiudades_ValueSelect(object sender, ListBoxEventArgs e)
        {
            // Binds the page's single report control to the chosen list box value; a non-numeric
            // value makes int.Parse throw.
            DatosInformeGasTeam.GenerarInformes(int.Parse(e.Value));
        }
    }
}
