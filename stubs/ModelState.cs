// Stand-in for Page.ModelState, which Mono's System.Web lacks: each model error reaches the
// ValidationSummary as an invalid IValidator in Page.Validators.
namespace System.Web.UI
{
    public static class ModelStateExtensions
    {
        extension(Page page)
        {
            public ModelStateDictionary ModelState => new ModelStateDictionary { Validators = page.Validators };
        }
    }

    public class ModelStateDictionary
    {
        public ValidatorCollection Validators { get; set; }

        public void AddModelError(string key, string errorMessage)
        {
            Validators.Add(new ModelError { ErrorMessage = errorMessage });
        }

        class ModelError : IValidator
        {
            public string ErrorMessage { get; set; }
            public bool IsValid { get; set; }
            public void Validate() { }
        }
    }
}
