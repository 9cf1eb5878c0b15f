/*
 * Holds one company record, made up only of its name.
 */
namespace Model.Entities
{
    public class Empresa
    {
        public string Nombre { get; set; }
    }
}
