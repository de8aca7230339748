// Stand-in for System.Web.UI.WebControls.EntityDataSource (System.Web.Entity), which Mono lacks: it lists
// the rows of an entity set (EntitySetName, Select, Where, WhereParameters, the "it." prefix dropped)
// through the project's database, the connection string that ConnectionString ("name=...") names.
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace System.Web.UI.WebControls
{
    public class EntityDataSource : DataSourceControl
    {
        private readonly ParameterCollection whereParameters = new ParameterCollection();

        public string ConnectionString { get; set; }
        public string EntitySetName { get; set; }
        public string Select { get; set; }
        public string Where { get; set; }
        public ParameterCollection WhereParameters { get { return whereParameters; } }

        protected override DataSourceView GetView(string viewName)
        {
            return new EntityDataSourceView(this);
        }

        private class EntityDataSourceView : DataSourceView
        {
            private readonly EntityDataSource owner;

            public EntityDataSourceView(EntityDataSource owner) : base(owner, "DefaultView")
            {
                this.owner = owner;
            }

            /// <summary>
            /// The arguments are ignored, so no sort or paging from the bound control is applied,
            /// and rows come back as a DataView. The real EntityDataSource applies sorting and
            /// paging and returns entity objects.
            /// </summary>
            protected override IEnumerable ExecuteSelect(DataSourceSelectArguments arguments)
            {
                ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings[owner.ConnectionString.Replace("name=", "")];
                DbProviderFactory factory = DbProviderFactories.GetFactory(setting.ProviderName);
                DbCommand command = factory.CreateCommand();
                command.Connection = factory.CreateConnection();
                command.Connection.ConnectionString = setting.ConnectionString;
                string sql = "select " + (owner.Select ?? "*") + " from " + owner.EntitySetName;
                if (!String.IsNullOrEmpty(owner.Where))
                    sql += " where " + owner.Where;
                command.CommandText = sql.Replace("it.", "");
                foreach (DictionaryEntry value in owner.WhereParameters.GetValues(HttpContext.Current, owner))
                {
                    DbParameter parameter = factory.CreateParameter();
                    parameter.ParameterName = "@" + value.Key;
                    parameter.Value = value.Value;
                    command.Parameters.Add(parameter);
                }
                DbDataAdapter adapter = factory.CreateDataAdapter();
                adapter.SelectCommand = command;
                DataTable table = new DataTable();
                adapter.Fill(table);
                return table.DefaultView;
            }
        }
    }
}
