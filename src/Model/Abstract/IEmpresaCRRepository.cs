/*
 * Gives callers a sequence of Empresa records through Empresas.
 */
using Model.Entities;
using System.Collections.Generic;

namespace Model.Abstract
{
    public interface IEmpresaCRRepository
    {
        IEnumerable<Empresa> Empresas { get; }
    }
}
