namespace WebForms_ControlOperaciones
{
    public partial class SiteMaster
    {
        protected global::Syncfusion.JavaScript.Web.Menu menuPrincipal;

        protected global::System.Web.UI.WebControls.ContentPlaceHolder MainContent;
    }
}
