/*
 * A team's numeric id and name, as listed and filtered by the default page.
 */
using System.Web;

namespace Web
{
    public class Team
    {
        public int Id { get; set; }
        public string Nombre { get; set; }

        public Team(int id, string nombre)
        {
            Id = id;
            Nombre = nombre;
        }
    }
}
