namespace Web
{
    public partial class _Default
    {
        protected global::Syncfusion.JavaScript.Web.DropDownList ddlTeam;

        protected global::Syncfusion.JavaScript.Web.Button btnGenerarInforme;

        protected global::System.Web.UI.WebControls.ValidationSummary modelStateError;

        protected global::Syncfusion.JavaScript.Web.WaitingPopup target;

        protected global::Syncfusion.JavaScript.Web.Tab tabTeams;

        protected global::Syncfusion.JavaScript.Web.ListBox lbCiudades;

        protected global::Web.UserControls.DatosInformeGasTeam DatosInformeGasTeam;
    }
}
