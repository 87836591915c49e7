/*
 * Contracts for an ERP back-end connection: ISfera is initialised with credentials, a DbConnection
 * and a storage path, and can log a user in, list licences and close; ISferaParameters carries the
 * server, database, operator and ERP type.
 */
using Brarevel.AppsSaaS.Repository;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;

namespace Brarevel.Interfaces
{
    public enum ERPTYPE
    {
        Subiekt = 0,
        Navireo = 1,
        /// <summary>
        /// None is 2 and sits between the product kinds, so sorting by number does not put it last.
        /// </summary>
        None = 2,
        Gestor = 3,
        Rewizor = 4
    }

    public interface ISfera
    {
        ISferaParameters Parameters { get; set; } 
        void Init(string user, string password, DbConnection connection,string isolatedStoragePath);
        /// <summary>
        /// This overload adds sqlPassword before the storage path; all these arguments are
        /// positional strings, so swapping two still compiles.
        /// </summary>
        void Init(string user, string password, DbConnection connection,string sqlPassword, string isolatedStoragePath);
        void Close();
        void Dispose();
        bool LoginUser(string user, string password, DbConnection connection);
        /// <summary>
        /// FromDB defaults to false when omitted.
        /// </summary>
        List<LicenceDataGT> Licencje(bool FromDB = false);
    }

     public interface ISferaParameters
    {
         string DB { get; set; }

        /// <summary>
        /// OperatorId is typed object, so callers must know its runtime type before using it.
        /// </summary>
        object OperatorId { get; set; }
         string Operator { get; set; }
         string OperatorPassword { get; set; }
         string Server { get; set; }
         string User { get; set; }
         string UserPassword { get; set; }
         ERPTYPE ErpType { get; set; }
         bool WindowsAuthenticate { get; set; }
    }

}
