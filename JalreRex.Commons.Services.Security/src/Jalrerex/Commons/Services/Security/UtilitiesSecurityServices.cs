/*
 * Builds and saves Rhino Security permission matrices on top of NHibernate, and also provides
 * schema setup helpers. Operations and permissions are loaded from the session into a DataTable
 * with one row per operation. In group matrices, each group gets a nullable bool column named
 * after that group. Each builder calls AcceptChanges before returning, so later edits to the table
 * are what SaveMatrix finds through GetChanges and compares against the loaded Original values.
 * For each changed cell, SaveMatrix removes any existing permission for that operation and group
 * by name, then saves an Allow or Deny that matches the new value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalrerex.Commons.Services.Security.Domain;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Criterion;
using NHibernate.Tool.hbm2ddl;
using NHibernate.Transform;
using Rhino.Security.Interfaces;
using Rhino.Security.Model;
using NHibernate.Type;
using Permission = Rhino.Security.Model.Permission;
using NHibernate.SqlTypes;
using Rhino.Security.Impl.Util;

namespace Jalrerex.Commons.Services.Security
{
    public class UtilitiesSecurityServices
    {

        // ==============================
        // metodo de configuracion de seguridad para rhino security
        // ==============================
        public static void Configure(Configuration cfg)
        {
            // Registers User with Rhino Security on this configuration, using the Schema table
            // structure, which puts the security tables in their own schema rather than using
            // prefixed table names.
            Rhino.Security.Security.Configure<User>(cfg, Rhino.Security.SecurityTableStructure.Schema);
        }


        /// <summary>
        /// Row shape for the raw SQL query in CreateMatrixPermissionsForUser; AliasToBean fills it
        /// by matching the query's column aliases to these property names, so renaming either side
        /// breaks the mapping.
        /// </summary>
        public class OperationDTO
        {
            public Guid ParentId { get; set; }
            public Guid Id { get; set; }
            public string Name { get; set; }
            public int NumberOfChildren { get; set; }
        }

        public static void ValidaSchema(Configuration cfg)
        {
            // If validation of the mapped schema fails, the schema is updated in place, keeping
            // the stored data.
            try
            {
                var schemaValidator = new SchemaValidator(cfg);
                schemaValidator.Validate();
            }
            catch (HibernateException)
            {
                var schemaUpdate = new SchemaUpdate(cfg);
                // The first argument keeps the DDL script from being printed; the second applies
                // the changes to the database.
                schemaUpdate.Execute(false, true);
            }
        }

        public static void CreateSchema(Configuration cfg)
        {
            var export = new SchemaExport(cfg);
            // Runs the export against the database without printing the script; because justDrop
            // is false, it drops and recreates the mapped tables, so any data in them is lost.
            export.Execute(false, true, false);
        }

        public static DataTable CreateMatrixPermissionsForAllGroups(ISession session)
        {
            var groups = session.CreateCriteria<UsersGroup>().List<UsersGroup>();
            var permissions = session.CreateCriteria<Permission>().List<Permission>();
            return CreateMatrixPermissionsForGroups(session, groups, permissions);
        }

        public static DataTable CreateMatrixPermissionsForGroup(ISession session, Guid groupId)
        {
            var groups = new List<UsersGroup>();
            // Get returns null for an unknown id, and that null entry then fails when its Name is
            // read while the columns are built, so the id must exist.
            groups.Add(session.Get<UsersGroup>(groupId));

            // Only this group's permissions are loaded, matched through the Id of the UsersGroup
            // association.
            var permissions = session.CreateCriteria<Permission>().Add(Restrictions.Eq("UsersGroup.Id", groupId)).List<Permission>();
            return CreateMatrixPermissionsForGroups(session, groups, permissions);
        }

        private static DataTable CreateMatrixPermissionsForGroups(ISession session, IList<UsersGroup> groups, IList<Permission> permissions)
        {
            var operations = session.CreateCriteria<Operation>().List<Operation>();

            var resultTable = new DataTable();

            resultTable.Columns.Add("Id", typeof(Guid));
            resultTable.Columns.Add("ParentId", typeof(Guid));
            resultTable.Columns.Add("Name", typeof(string));
            resultTable.Columns.Add("VisibleName", typeof(string));

            foreach (var group in groups)
            {
                // Each group becomes a column keyed by its name, so two groups with the same name,
                // or a group named like a fixed column such as Id, make Columns.Add throw. In a
                // cell, true means allow, false means deny, and DBNull means no permission.
                var newColumn = resultTable.Columns.Add(group.Name, typeof(bool));
                newColumn.ColumnName = group.Name;
                newColumn.AllowDBNull = true;
            }

            foreach (var oper in operations)
            {
                var row = resultTable.NewRow();

                row["Id"] = oper.Id;
                row["ParentId"] = oper.ParentId;
                row["Name"] = oper.Name;
                row["VisibleName"] = oper.VisibleName;

                foreach (var group in groups)
                {
                    // This is a linear search for every cell, so the cost grows with operations
                    // times groups times permissions; if several permissions match, the first one
                    // decides.
                    var permission = permissions.Where(p => p.Operation == oper && p.UsersGroup == group).FirstOrDefault();
                    if (permission != null)
                    {
                        row[group.Name] = (object)permission.Allow;
                    }
                    else
                    {
                        row[group.Name] = DBNull.Value;
                    }
                }

                resultTable.Rows.Add(row);
            }

            // Marks every row Unchanged so that the loaded values become the Original version;
            // SaveMatrix relies on this to detect only the edits made afterwards.
            resultTable.AcceptChanges();
            return resultTable;
        }

        public static void SaveMatrix(DataTable matrix, ISession session, IPermissionsBuilderService permissionsBuilderService, IAuthorizationRepository authorizationRepository)
        {
            // GetChanges returns null when nothing was edited, and the check below then does
            // nothing.
            var changes = matrix.GetChanges();
            // Every column except the four fixed ones is treated as a group name.
            var groupsChanges = matrix.Columns.Cast<DataColumn>().Where(c => c.ColumnName != "Id" && c.ColumnName != "ParentId" && c.ColumnName != "Name" && c.ColumnName != "VisibleName");

            if (changes != null)
            {
                foreach (DataRow row in changes.Rows)
                {
                    foreach (var group in groupsChanges)
                    {
                        bool? currentValueOnGrid = (row[group.ColumnName] == DBNull.Value) ? null : (bool?)row[group.ColumnName];
                        // Reading both versions assumes modified rows: an added row has no
                        // Original version and a deleted row has no current one, so either case
                        // throws here.
                        bool? originalValue = (row[group.ColumnName, DataRowVersion.Original] == DBNull.Value) ? null : (bool?)row[group.ColumnName, DataRowVersion.Original];

                        // The lifted comparison also catches changes to or from null, e.g.
                        // original true and current null counts as a change.
                        if (originalValue != currentValueOnGrid)
                        {
                            // The old permission is removed first so that at most one remains per
                            // operation and group; if the new value is null nothing is saved, e.g.
                            // true changed to DBNull leaves no permission at all.
                            EliminaPermissionSiExiste(session, authorizationRepository, (string)row["Name"], group.ColumnName);

                            if (currentValueOnGrid.HasValue && currentValueOnGrid.Value)
                            {
                                // The row's Name is used as the operation name and the column name
                                // as the group name; the permission applies to all entities at the
                                // default level.
                                permissionsBuilderService.Allow((string)row["Name"]).For(group.ColumnName).OnEverything().DefaultLevel().Save();
                            }
                            else if (currentValueOnGrid.HasValue && !currentValueOnGrid.Value)
                            {
                                permissionsBuilderService.Deny((string)row["Name"]).For(group.ColumnName).OnEverything().DefaultLevel().Save();
                            }
                        }
                    }
                }
            }
        }

        private static void EliminaPermissionSiExiste(ISession session, IAuthorizationRepository authorizationRepository, string nameOperation, string nameGroup)
        {
            // Finds the permission by operation name and group name through joined aliases;
            // UniqueResult returns null when none match and throws if more than one does.
            var permission = session.CreateCriteria<Permission>()
                .CreateAlias("Operation", "op")
                .CreateAlias("UsersGroup", "ug")
                .Add(Restrictions.Eq("op.Name", nameOperation) && Restrictions.Eq("ug.Name", nameGroup)).UniqueResult<Permission>();

            if (permission != null) { authorizationRepository.RemovePermission(permission); }
        }


        //  Construye dataTable con todas las operaciones
        // resalta a true o false el campo "permiso", en dependencia si el user posee o no el permiso.




        public static DataTable CreateMatrixPermissionsForUser(ISession session,
                                                               IAuthorizationService authorizationService,
                                                               Rhino.Security.IUser user)
        {
            // Reads operations directly from the Security schema tables; the left join keeps root
            // operations that have no parent, and the subquery counts only direct children.
            var data = session.CreateSQLQuery(@"
                                    select 
                                    parent.Id ParentId,
                                    operations.Id,
                                    operations.Name,
                                    (select count(*) from Security.operations children where children.Parent = operations.id) NumberOfChildren
                                    from Security.operations operations 
                                    left outer join Security.operations parent on parent.id = operations.parent")
                .AddScalar("ParentId", NHibernateUtil.Guid)
                .AddScalar("Id", NHibernateUtil.Guid)
                .AddScalar("Name", NHibernateUtil.String)
                .AddScalar("NumberOfChildren", NHibernateUtil.Int32)
                .SetResultTransformer(Transformers.AliasToBean<OperationDTO>()).List();

            var resultTable = new DataTable();

            resultTable.Columns.Add("Id", typeof(Guid));
            resultTable.Columns.Add("ParentId", typeof(Guid));
            resultTable.Columns.Add("Name", typeof(string));
            resultTable.Columns.Add("VisibleName", typeof(string));
            resultTable.Columns.Add("NumberOfChildren", typeof(int));
            resultTable.Columns.Add("Permiso", typeof(bool));

            foreach (OperationDTO oper in data)
            {

                var row = resultTable.NewRow();

                row["ParentId"] = oper.ParentId;
                row["Id"] = oper.Id;
                row["Name"] = oper.Name;
                // Root operations lose their first character, e.g. '/Account' gives 'Account';
                // other operations drop the parent name plus one separator, e.g. '/Account/Edit'
                // with parent name '/Account' (length 8) keeps everything from index 9, giving
                // 'Edit'.
                row["VisibleName"] = (oper.ParentId == Guid.Empty) ? oper.Name.Substring(1) : oper.Name.Substring(Strings.GetParentOperationName(oper.Name).Length + 1);
                row["NumberOfChildren"] = oper.NumberOfChildren;

                // One authorization check per operation, made for the given user.
                bool permiso = authorizationService.IsAllowed(user, oper.Name);
                row["Permiso"] = permiso;

                resultTable.Rows.Add(row);
            }

            // Sets the same baseline as in the group matrix, so later edits to Permiso show up as
            // changes.
            resultTable.AcceptChanges();
            return resultTable;
        }
    }
}
