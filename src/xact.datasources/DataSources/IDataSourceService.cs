/*
 * Looks up a data source connector by its Guid identifier.
 */
using System;

namespace XAct.Data.DataSources
{
    public interface IDataSourceService 
    {
        IDataSource GetDataSourceConnector(Guid dataSourceId);
    }
}
