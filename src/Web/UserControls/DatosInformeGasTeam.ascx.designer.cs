namespace Web.UserControls
{
    public partial class DatosInformeGasTeam
    {
        protected global::Syncfusion.JavaScript.Web.Grid gridOperacionesTerminadasTipoOperacion;
    }
}
