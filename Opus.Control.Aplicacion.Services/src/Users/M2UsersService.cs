/*
 * Maps logons to controller names and to accounts. GetUser matches the given logons against
 * semicolon-separated lists read from m2Users.dat files and from a fixed local file, and returns a
 * controller name. GetEdoLoged looks for the logon's CuentaEDO in the database; if there is none,
 * it lets the user pick one in CuentaEdoSelectorDialog and binds it to that logon.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JalreRex.Data;
using Opus.Control.Domain.EstructuraDeOrganizacion;
using NHibernate;

namespace Opus.Control.Aplicacion.Services.Users
{
    public class M2UsersService
    {
        public M2UsersService()
        {
           
        }

        /// <summary>
        /// Keeps users listed as a "user;" entry in m2Users.dat inside their controller folder.
        /// Controller is the name of the path's parent directory, and values are trimmed.
        /// </summary>
        public string GetUser(IList<(string computerPath, string user)> usersString)
        {
            const string m2Local = @"D:\OpusPredeterminados\m2UsersGT.dat";
            // For a path C:\a\b the controller is "a" and the list read is C:\a\b\m2Users.dat.
            // Splitting, reversing and skipping one drops the text after the last ';', so "x;y;"
            // yields y and x, while "x;y" yields only x.
            List<User> users = (from item in usersString
                                let user = item.user?.Trim()
                                let controller = item.computerPath?.Trim()
                                where controller != null
                                let nombreControler = new FileInfo($@"{controller}").Directory?.Name
                                where nombreControler != null
                                let filePath = $@"{controller}\m2Users.dat"
                                where File.Exists(filePath)
                                let m2Ips = File.ReadAllText(filePath)
                                where user != null && m2Ips.Split(';').AsEnumerable().Reverse().Skip(1).Any(e => e.Trim() == user)
                                select new User { Controller = nombreControler, Logon = user }).ToList();
            // Matches from the fixed local file are appended after the per-path ones, with the
            // current Windows user name as controller; here the logon is trimmed only for the
            // comparison.
            if (File.Exists(m2Local))
            {
                string m2Ips = File.ReadAllText(m2Local);
                var nombreControler = Environment.UserName;
                var subUsers = from item in usersString
                               let user1 = item.user
                               let controller = item.computerPath
                               where controller != null
                               where user1 != null && m2Ips.Split(';').AsEnumerable().Reverse().Skip(1).Any(e => e.Trim() == user1.Trim())
                               select new User { Controller = nombreControler, Logon = user1 };
                users.AddRange(subUsers);
            }

            // Returns the Controller of the first match, so a per-path match wins over the local
            // file; returns null when nothing matches.
            return SelectUser(users);
        }

        public CuentaEDO GetEdoLoged(string user, ISession session)
        {
            var cuentaEdo = GetCuentaEdo(user, session);
            // A stored account wins; the dialog appears only when none matches.
            if (cuentaEdo != null) return cuentaEdo;
            using (CuentaEdoSelectorDialog dialog = new CuentaEdoSelectorDialog())
            {
                dialog.SetDataSource(session.Query<CuentaEDO>().ToList());
                // Cancelling yields null; on OK the dialog has already made sure a record is
                // focused.
                if (dialog.ShowDialog() != DialogResult.OK) return null;

                CuentaEDO seleccionada = dialog.GetItemSeleccionado();
                // Storing the plain logon in Usuario lets the fallback lookup in GetCuentaEdo find
                // this account next time; the write lands when the session flushes.
                seleccionada.Usuario = user;
                session.SaveOrUpdate(seleccionada);
                return seleccionada;
            }
        }

        private CuentaEDO GetCuentaEdo(string user, ISession session)
        {
            string nombreUsr = session.Query<User>().Where(u => u.Logon.Trim() == user.Trim())
                .Select(u => u.Controller + @"\" + u.Logon).FirstOrDefault();
            
            CuentaEDO empleado;
            if (nombreUsr != null)
            {
                empleado = session.Query<CuentaEDO>()
                    .FirstOrDefault(e => e.Usuario == nombreUsr);
                if (empleado != null) return empleado;
            }

            // Falls back to an account whose Usuario equals the input exactly, without trimming.
            return session.Query<CuentaEDO>()
                .FirstOrDefault(e => e.Usuario == user);
        }

        private string SelectUser(List<User> users)
        {
            if (users == null || users.Count == 0) return null;
            
            return users.Select(u => u.Controller).FirstOrDefault();
        }
    }
}
