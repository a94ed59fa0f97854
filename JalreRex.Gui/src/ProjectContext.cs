/*
 * Groups a project's identifier, its DataRepositoryInfo and its ProjectDataContext in one
 * disposable object. Each is a plain settable property with no checks, so any of them may be null.
 */
using System;
using JalreRex.Data;

namespace JalreRex.Gui {
    public class ProjectContext : IDisposable {

        #region Properties

        private string id;

        /// <summary>
        /// The key under which the project context container holds this context.
        /// </summary>
        public string Id {
            get { return id; }
            set { id = value; }
        }

        private DataRepositoryInfo dataRepositoryInfo;

        public DataRepositoryInfo DataRepositoryInfo {
            get { return dataRepositoryInfo; }
            set { dataRepositoryInfo = value; }
        }

        private ProjectDataContext dataContext;

        /// <summary>
        /// The property is named ProjectDataContext while its backing field is dataContext.
        /// </summary>
        public ProjectDataContext ProjectDataContext {
            get { return dataContext; }
            set { dataContext = value; }
        }

        #endregion

        #region Methods

        #region IDisposable Members

        /// <summary>
        /// Calls Dispose(true) and then suppresses finalization, so the runtime does not also queue
        /// this object for a finalizer after explicit disposal.
        /// </summary>
        public void Dispose() {
            // Dont change. See X-Code design pattern (Dispose Pattern).
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing) {
        }



        #endregion

        #endregion
    }
}
