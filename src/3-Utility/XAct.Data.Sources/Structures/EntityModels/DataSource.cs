/*
 * Serializable, fully settable description of a data source: its identity, connector and provider
 * type names, connection string, target catalog and table, and identifier names and connection
 * data kept as strings. Every member is virtual with a public setter, so the object is filled
 * member by member.
 */
using System;
using System.Runtime.Serialization;
using XAct.Data.DataSources;

namespace XAct.Data.Sources
{
    /// <summary>
    /// <para>
    /// Implementation of <see cref="IDataSource"/>
    /// that is also a POCO.
    /// </para>
    /// </summary>
    [DataContract]
    public class DataSource : IDataSource
    {
        [DataMember]
        public virtual Guid Id { get; set; }

        [DataMember]
        public virtual string Name { get; set; }

        [DataMember]
        public virtual string ConnectorTypeName { get; set; }

        [DataMember]
        public virtual string ProviderType { get; set; }

        [DataMember]
        public virtual string ConnectionString { get; set; }

        [DataMember]
        public virtual string DataStoreCatalogName { get; set; }

        [DataMember]
        public virtual string DataStoreTableName { get; set; }

        /// <summary>
        /// Identifier names are held as one serialized string rather than as a collection.
        /// </summary>
        [DataMember]
        public virtual string SerializedIdentifierNames { get; set; }

        [DataMember]
        public virtual string ConnectionDataXml { get; set; }



    }
}
