/*
 * Subclass whose Retrieve throws NotImplementedException, so it cannot fill the shared editor
 * cache.
 */
namespace TorvaTor.Info.Software.CAD
{
	using System;
	using System.Collections.Generic;

	public class CadEditorManagerMac : CadEditorManager
	{
		public override Dictionary<string, CadEditorInfo> Retrieve(bool forceRescan = true)
		{
			throw new NotImplementedException();
		}
	}
}
