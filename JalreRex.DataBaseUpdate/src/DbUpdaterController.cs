/*
 * Brings a database up to an application version one intermediate version at a time. ExecuteUpdate
 * reads the stored version, uses IsUpdateRequired to see whether it is older, looks up the next
 * version in the container-resolved DataInfo map, loads that version's embedded SQL script, runs
 * it in a transaction and then applies the IUpdateStrategy registered for that version. Each step
 * adds a NotificationEntry, and the collected entries are passed to a SqlStructureUpdater dialog
 * at the end. The failed flag, versionFrom and versionTo are instance state shared by the private
 * methods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Jalrerex.Container;
using JalreRex.Commons.Utils;

namespace JalreRex.DataBaseUpdate
    {
        public class DbUpdaterController
            {
                /// <summary>
                /// Grows with each step and is never cleared, so repeated ExecuteUpdate calls on
                /// one instance keep earlier entries.
                /// </summary>
                private readonly List<NotificationEntry> notificationList;
                protected readonly SqlConnection connection;
                private readonly string databaseName;
                private readonly Assembly ensambladoScripts;

                public static readonly Dictionary<string, string> VersionMappings =
                    new Dictionary<string, string>
                        {
                            { "1.0.0.77", "3.0.0.1" },
                            { "1.0.0.78", "3.0.0.2" },
                            { "1.0.0.79", "3.0.0.3" },
                            { "1.0.0.80", "3.0.0.4" },
                            { "1.0.0.81", "3.0.0.5" },
                            { "1.0.0.82", "3.0.0.6" },
                            { "1.0.0.175", "3.0.0.1" },
                            { "1.0.0.176", "3.0.0.2" },
                            { "1.0.0.177", "3.0.0.3" },
                            { "1.0.0.178", "3.0.0.4" }
                        };

                /// <summary>
                /// Set by GetNewVersion for the current step and read by FillResult to label its
                /// notification.
                /// </summary>
                string versionFrom;
                string versionTo;
                /// <summary>
                /// Once set it is never reset, so a later ExecuteUpdate call on the same instance
                /// skips the loop and returns false.
                /// </summary>
                bool failed;

                public DbUpdaterController(SqlConnection connection, string databaseName, Assembly ensamblado)
                    {
                        notificationList = new List<NotificationEntry>();
                        this.connection = connection;
                        this.databaseName = databaseName;
                        ensambladoScripts = ensamblado;
                    }


                public bool ExecuteUpdate(string assemblyVersion)
                    {
                        return ExecuteUpdate(assemblyVersion, null);
                    }


                public bool ExecuteUpdate(string assemblyVersion, string scriptsPath)
                    {
                        string databaseVersion = GetDbVersion();
                        string result = string.Empty;

                        while (!failed && IsUpdateRequired(assemblyVersion, databaseVersion) < 0)
                            {
                                string newVersion = GetNewVersion(databaseVersion);
                                string script = LoadSql(newVersion, scriptsPath);
                                // An empty script comes from a missing next version, for which
                                // LoadSql returns empty, or from an empty resource; either ends
                                // the loop as a failure without a notification.
                                if (!string.IsNullOrEmpty(script))
                                    {
                                        result = UpdateSchema(script);
                                        // Data updates run only when the schema script committed;
                                        // a rolled-back script skips them and the loop then ends.
                                        if (!failed)
                                            {
                                                string updateResult = UpdateData(newVersion);
                                                if (!string.IsNullOrEmpty(updateResult))
                                                    {
                                                        result += string.IsNullOrEmpty(result) ? updateResult : "\n\n" + updateResult;
                                                    }
                                            }
                                    }
                                else
                                    {
                                        failed = true;
                                        break;
                                    }

                                // Runs after every attempted step, so a failed schema script still
                                // produces an error notification before the loop stops.
                                FillResult(result);

                                databaseVersion = newVersion;
                            }

                        // The dialog is shown on every call, even when no step was needed;
                        // exceptions from LoadSql or UpdateData leave the method before it.
                        using (var dlg = new SqlStructureUpdater(notificationList, databaseName))
                            {
                                dlg.ShowDialog();
                            }

                        return !failed;
                    }


                /// <summary>
                /// Public form that also hands the stored version, after any VersionMappings
                /// substitution, back to the caller.
                /// </summary>
                public sbyte IsUpdateRequired(string assemblyVersion, out string databaseVersion)
                    {
                        databaseVersion = GetDbVersion();
                        return IsUpdateRequired(assemblyVersion, databaseVersion);
                    }


                private static string GetVersionDir(string version)
                    {
                        string[] splitedVersion = version.Split(new[] { '.' });
                        return "V" + splitedVersion[0] + "_" + splitedVersion[1];
                    }


                private sbyte IsUpdateRequired(string assemblyVersion, string databaseVersion)
                    {
                        var dbVersion = new Version(databaseVersion);
                        var appVersion = new Version(assemblyVersion);

                        // Returns -1 when the database is older and needs updating, 1 when it is
                        // newer, and 0 when both match.
                        if (!dbVersion.Equals(appVersion))
                            {
                                if (dbVersion >= appVersion)
                                    {
                                        return 1;
                                    }

                                return -1;
                            }

                        return 0;
                    }


                private string GetDbVersion()
                    {
                        string result;
                        if (connection.State != ConnectionState.Open)
                            {
                                connection.Open();
                            }

                        var forVersion = new SqlCommand("SELECT Version FROM DataBaseConfig", connection);
                        try
                            {
                                // ExecuteScalar reads the first column of the first row; any
                                // failure, including an empty table that yields null, is wrapped
                                // in DatabaseUpdateException.
                                result = forVersion.ExecuteScalar().ToString();
                            }
                        catch (Exception err)
                            {
                                throw new DatabaseUpdateException(GetType().Name, "GetDbVersion()", err);
                            }
                        finally
                            {
                                // The connection is closed even on success, so each later step
                                // reopens it.
                                connection.Close();
                            }

                        if (VersionMappings.ContainsKey(result))
                            {
                                result = VersionMappings[result];
                            }

                        return result;
                    }


                private string GetNewVersion(string databaseVersion)
                    {
                        // Versions maps a version to the one that follows it; a version with no
                        // entry yields an empty string and leaves versionFrom and versionTo
                        // unchanged.
                        DataInfo dbVersionManager = IocContainer.Instance.GetContainer().Resolve<DataInfo>();

                        if (dbVersionManager.Versions.ContainsKey(databaseVersion))
                            {
                                versionFrom = databaseVersion;
                                versionTo = dbVersionManager.Versions[databaseVersion];

                                return versionTo;
                            }

                        return string.Empty;
                    }


                private string LoadSql(string version,
                                       string scriptsPath)
                    {
                        if (string.IsNullOrEmpty(version))
                            {
                                return string.Empty;
                            }

                        var loader = new ResourcesLoader(ensambladoScripts.FullName);
                        string resource = GetVersionDir(version);

                        string file = string.IsNullOrEmpty(scriptsPath) ? $"{resource}.{version}.sql" : $"{resource}.{scriptsPath}.{version}.sql";

                        Stream stream = loader.GetEmbeddedFile(file);

                        // A missing resource throws instead of returning empty, so ExecuteUpdate
                        // passes it on rather than recording a failed step.
                        if (stream == null)
                            {
                                string message = "No se ha encontrado el archivo " + file;
                                throw new DatabaseUpdateException(GetType().Name, "LoadSql()", message);
                            }

                        return new StreamReader(stream).ReadToEnd();
                    }


                private string UpdateSchema(string updateString)
                    {
                        string result = string.Empty;

                        if (connection.State != ConnectionState.Open)
                            {
                                connection.Open();
                            }

                        SqlTransaction trans = connection.BeginTransaction();

                        try
                            {
                                const RegexOptions options = RegexOptions.Multiline | RegexOptions.IgnoreCase;
                                // Lines holding only GO, in any letter case, split the script into
                                // batches, because GO is a client-side separator and not T-SQL;
                                // blank batches are skipped below.
                                var batches = Regex.Split(updateString, @"^\s*GO\s*$", options);

                                var updateCmd = new SqlCommand
                                    {
                                        Connection = connection,
                                        Transaction = trans
                                    };
                                foreach (string batch in batches)
                                    {
                                        if (!string.IsNullOrEmpty(batch.Trim()))
                                            {
                                                updateCmd.CommandText = batch;
                                                updateCmd.ExecuteNonQuery();
                                            }
                                    }

                                // All batches commit together, so a failing batch leaves none of
                                // the script applied.
                                trans.Commit();
                            }
                        catch (SqlException err)
                            {
                                // Only SqlException reaches this rollback; other exceptions
                                // propagate after the finally block closes the connection.
                                trans.Rollback();
                                // The error text is returned instead of thrown, so ExecuteUpdate
                                // can report it in a notification.
                                result =
                                    new DatabaseUpdateException(GetType().Name, "UpdateSchema()", err).Message;
                                failed = true;
                            }
                        finally
                            {
                                connection.Close();
                            }

                        return result;
                    }


                private string UpdateData(string newVersion)
                    {
                        string result = string.Empty;
                        // The strategy is resolved by the new version string, so each version can
                        // register its own IUpdateStrategy.
                        IUpdateStrategy strategy = IocContainer.Instance.GetContainer().Resolve<IUpdateStrategy>(newVersion);

                        var theUpdater = new UpdateContext(connection);
                        theUpdater.SetStrategy(strategy);
                        theUpdater.Update(newVersion);

                        // result is never assigned after its declaration, so the empty string is
                        // what comes back here.
                        return result;
                    }


                private void FillResult(string result)
                    {
                        if (string.IsNullOrEmpty(result))
                            {
                                // Success messages take versionFrom and versionTo as format
                                // arguments and use icon index 0.
                                string message = string.Format(Resources.MessageUpdateSuccessful, versionFrom, versionTo);
                                CreateNotification(versionFrom, versionTo, message, 0);
                            }
                        else
                            {
                                // Error messages take databaseName, both versions and the error
                                // text, and use icon index 1.
                                string message = string.Format(Resources.MessageUpdateError, databaseName, versionFrom, versionTo,
                                                                result);
                                CreateNotification(versionFrom, versionTo, message, 1);
                            }
                    }


                private void CreateNotification(string sourceVersion, string targetVersion,
                                                string message, int icon)
                    {
                        var status = new NotificationEntry
                            {
                                IconIndex = icon,
                                SourceVersion = sourceVersion,
                                TargetVersion = targetVersion,
                                MessageStatus = message
                            };
                        // Entries are appended in step order.
                        notificationList.Add(status);
                    }
            }
    }
