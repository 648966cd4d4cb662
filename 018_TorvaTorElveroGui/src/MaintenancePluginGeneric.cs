/*
 * Base type for maintenance plugins that supply a sort priority and a user control.
 */
using System;
using System.Windows.Forms;

using TorvaTor.Plugins;

namespace TorvaTor.Elvero.Gui
{
	public abstract class MaintenancePluginGeneric : RenderImagePlugin<String>
	{
		public abstract int Priority { get; }
		
		public abstract UserControl GetUI();
	}
}
