using System;

namespace XAct.Data.DataSources
{
    /// <summary>
    /// Contract for the description of a source of data.
    /// </summary>
    public interface IDataSource
    {
        Guid Id { get; set; }

        string Name { get; set; }

        string ConnectorTypeName { get; set; }

        string ProviderType { get; set; }

        string ConnectionString { get; set; }

        string DataStoreCatalogName { get; set; }

        string DataStoreTableName { get; set; }

        string SerializedIdentifierNames { get; set; }

        string ConnectionDataXml { get; set; }
    }
}
