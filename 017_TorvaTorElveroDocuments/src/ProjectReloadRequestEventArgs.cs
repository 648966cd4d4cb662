/*
 * Carries the path, exactly as passed to RefreshByPath, to reload subscribers.
 */
using System;


namespace TorvaTor.Elvero.Documents
{
	public class ProjectReloadRequestEventArgs : EventArgs
	{
		public string Path { get; private set; }

		public ProjectReloadRequestEventArgs ( string path )
		{
			this.Path = path;
		}
	}
}
