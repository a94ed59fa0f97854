/*
 * Exception that records the class and method where a database update failed and prefixes them to
 * its message, appending the wrapped exception's message when there is one.
 */
using System;

namespace JalreRex.DataBaseUpdate
    {
        public class DatabaseUpdateException : Exception
            {
                private readonly string sourceClass;
                private readonly string sourceMethod;


                public DatabaseUpdateException(string className, string methodName, string message) : base(message)
                    {
                        sourceClass = className;
                        sourceMethod = methodName;
                    }


                /// <summary>
                /// Passing null as the message makes base.Message fall back to the default text
                /// supplied by Exception.
                /// </summary>
                public DatabaseUpdateException(string className, string methodName, Exception err) : base(null, err)
                    {
                        sourceClass = className;
                        sourceMethod = methodName;
                    }


                public string SourceClassName => sourceClass;

                public string SourceMethodName => sourceMethod;


                public override string Message
                    {
                        get
                            {
                                // Example: class "DbUpdaterController", method "LoadSql()" and
                                // message "not found" give "DbUpdaterController.LoadSql(). not
                                // found".
                                string message = sourceClass + "." + sourceMethod + ". " + base.Message;

                                if (InnerException != null)
                                    {
                                        // The inner message follows a blank line and a leading
                                        // space.
                                        message += "\n\n " + InnerException.Message;
                                    }

                                return message;
                            }
                    }
            }
    }
