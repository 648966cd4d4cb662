/*
 * Maps file-system paths to at most one reload callback each and raises that callback on request.
 * Register, DeRegister and RefreshByPath all turn the path into a key through _getUidFromPath, so
 * a path registered in one spelling is found again in any spelling that normalizes to the same
 * text. All state is the one dictionary owned by the instance, and ProjectProvider holds a shared
 * instance.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using TorvaTor.Tools;

namespace TorvaTor.Elvero.Documents
{
    public class ProjectEventDispatcher
    {
        private readonly Dictionary<string, ProjectProvider.ProjectReloadRequestEvent> _registeredProjectManagers;

        public ProjectEventDispatcher()
        {
            _registeredProjectManagers = new Dictionary<string, ProjectProvider.ProjectReloadRequestEvent>();
        }

        /// <summary>
        /// Returns false for a path whose key is already present, keeping the first subscriber;
        /// DeRegister frees the key for a new registration.
        /// </summary>
        public bool Register(string path, ProjectProvider.ProjectReloadRequestEvent subscriber)
        {
            string uid = _getUidFromPath(path);
            if (_registeredProjectManagers != null && !_registeredProjectManagers.ContainsKey(uid))
            {
                _registeredProjectManagers.Add(uid, subscriber);
                return true;
            }

            return false;
        }

        public bool DeRegister(string path)
        {
            string uid = _getUidFromPath(path);
            if (_registeredProjectManagers != null && _registeredProjectManagers.ContainsKey(uid))
            {
                _registeredProjectManagers.Remove(uid);
                return true;
            }

            return false;
        }

        public bool RefreshByPath(object sender, string path)
        {
            string uid = _getUidFromPath(path);
            if (_registeredProjectManagers != null && _registeredProjectManagers.ContainsKey(uid) && _registeredProjectManagers[uid] != null)
            {
                // The subscriber gets the path exactly as passed in, not the normalized key; a key
                // registered with a null subscriber is skipped.
                _registeredProjectManagers[uid].Invoke(sender,new ProjectReloadRequestEventArgs(path));
            }

            return false;
        }

        /// <summary>
        /// Upper-cases the slash-fixed path and hashes its UTF-16 bytes with MD5, giving a
        /// 32-character lowercase hex key, so "c:\proj" and "C:\PROJ" share one entry.
        /// </summary>
        private string _getUidFromPath(string path)
        {
            string normalizedPath = FileTools.PathGetFixedSlashes ( path ).ToUpper();

            var sb = new StringBuilder();
            foreach (byte b in new MD5CryptoServiceProvider().ComputeHash(Encoding.Unicode.GetBytes(normalizedPath)))
                sb.Append(b.ToString("x2"));

            return sb.ToString();
        }
    }
}
