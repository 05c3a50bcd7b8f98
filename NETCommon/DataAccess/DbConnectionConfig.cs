/*
 * Holds the settings for one database connection, saves and restores them as XML, and turns them
 * into a provider connection string. WriteToXml and ReadFromXml use the same six child elements,
 * so ToXml followed by FromXml gives back the same values. ToConnectionString builds the same SQL
 * Server and Oracle strings that DbConnectionManager's factories build from these values.
 */
using System;
using System.Text;
using System.Xml;
using System.Data.Common;
using System.Data.SqlClient;

namespace NETCommon.DataAccess 
{
	/// <summary>
	/// 数据库连接的配置项，连接配置的类型
	/// </summary>
	public class DbConnectionConfig {
		
		/// <summary>
		/// Written to XML and read back by enum name, so the value must round-trip through
		/// Enum.Parse.
		/// </summary>
		private ConnectionType type;		
				
		/// <summary>
		/// When true, ToConnectionString leaves UserName and Password out of a SQL Server string;
		/// the Oracle string ignores this flag.
		/// </summary>
		private bool integratedSecurity;		
		
		public ConnectionType ConnectionType{
			get{					
				return type;	
			}
			set{
				type=value;
			}
		}
		
		public string Server{
			get{					
				return server;	
			}
			set{
				server=value;
			}
		}		

		public string Database{
			get{					
				return database;	
			}
			set{
				database=value;
			}
		}		
		
		
		public bool IntegratedSecurity{
			get{					
				return integratedSecurity;	
			}
			set{
				integratedSecurity=value;
			}
		}		
		
		public string UserName{
			get{					
				return user;	
			}
			set{
				user=value;
			}
		}
		
		public string Password{
			get{					
				return password;	
			}
			set{
				password=value;
			}
		}
		

		/// <summary>
		/// With writeElement false only the six child elements are written, so the caller can wrap
		/// them in its own element. The writer is flushed either way.
		/// </summary>
		public void WriteToXml(XmlWriter writer,bool writeElement){
			if(writeElement){
				writer.WriteStartElement("Connection");
			}
			writer.WriteElementString("ConnectionType",type.ToString());
			writer.WriteElementString("Server",server);	
			writer.WriteElementString("Database",database);
			// bool.ToString gives "True" or "False", which bool.Parse in ReadFromXml accepts.
			writer.WriteElementString("IntegratedSecurity",integratedSecurity.ToString());
			writer.WriteElementString("UserName",user);
			writer.WriteElementString("Password",password);					
			if(writeElement){
				writer.WriteEndElement();
			}
			writer.Flush();
		}
		

		/// <summary>
		/// All six child elements must be present: a missing one makes the indexer return null and
		/// InnerText throw. An unknown type name or non-boolean text makes Parse throw. Fields set
		/// before the failure keep their new values.
		/// </summary>
		public void ReadFromXml(XmlElement el){
            type = (ConnectionType)System.Enum.Parse(typeof(ConnectionType), el["ConnectionType"].InnerText);
			server=el["Server"].InnerText;	
			database=el["Database"].InnerText;
			integratedSecurity=bool.Parse(el["IntegratedSecurity"].InnerText);
			user=el["UserName"].InnerText;
			password=el["Password"].InnerText;			
		}
		

		/// <summary>
		/// Returns an indented "Connection" element with no XML declaration, which is the form
		/// FromXml reads back.
		/// </summary>
		public string ToXml() {
			StringBuilder sb = new StringBuilder ();									
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.OmitXmlDeclaration=true;
			settings.CloseOutput=true;
			XmlWriter xmlWriter = XmlWriter.Create(sb, settings);			
			WriteToXml(xmlWriter,true);			
			xmlWriter.Flush();			
			xmlWriter.Close();			
			return sb.ToString();
		}
		

		/// <summary>
		/// The root element's name is not checked; only its children are read.
		/// </summary>
		public void FromXml(string xml) {
			XmlDocument xd = new XmlDocument();
			xd.LoadXml(xml);
			ReadFromXml(xd.DocumentElement);
		}
		
		private string server="";
		private string database="";
		private string user="";
		private string password="";
		
		/// <summary>
		/// 构造
		/// </summary>
		public DbConnectionConfig():this(ConnectionType.SQLServer,"","",true,"",""){}
		
		/// <summary>
		/// 构造
		/// </summary>
		public DbConnectionConfig (
            ConnectionType connectionType,
			string server,
			string database,
			bool integratedSecurity,
			string user,
			string password){
			this.type=connectionType;
			this.server=server;
			this.database=database;
			this.integratedSecurity=integratedSecurity;
			this.user=user;
			this.password=password;
		}
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="e"></param>
		public DbConnectionConfig(XmlElement e){			
			ReadFromXml(e);
		}



        /// <summary>
        /// Oracle always uses TCP port 1521, with Database as the service name. A type that matches
        /// neither case returns null.
        /// </summary>
        public string ToConnectionString()
        {
            string strConn = null;
            switch(type){
                case ConnectionType.SQLServer:
                    SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
                    builder.DataSource = server;
                    builder.InitialCatalog = database;
                    builder.IntegratedSecurity = integratedSecurity;
                    // Credentials are added only for SQL Server authentication.
                    if (!integratedSecurity)
                    {
                        builder.UserID = user;
                        builder.Password = password;
                    }
                    strConn = builder.ToString();
                    break;
                case ConnectionType.Oracle:
                    DbConnectionStringBuilder oracle = new DbConnectionStringBuilder();
                    oracle["Data Source"] = string.Format(@"(DESCRIPTION=
                         (ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST={0})(PORT=1521)))
                         (CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME={1})))", server, database);
                    oracle["User Id"] = user;
                    oracle["Password"] = password;
                    strConn = oracle.ToString();
                    break;
            }
            return strConn;
        }
	}//class

}//namespace
