namespace Model.Concrete
{
    /// The SAT's answer to Consulta: the CFDI's state ("Vigente", "Cancelado", "No Encontrado").
    public class StatusAcuse
    {
        public string Estado { get; set; }
    }
}
