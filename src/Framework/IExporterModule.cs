/*
 * Contract for moving module data in and out as a DataSet.
 */
using System.Data;

namespace Telerik.Framework
{
    public interface IExporterModule
    {
        void Import(DataSet source);

        DataSet Export();
    }
}
