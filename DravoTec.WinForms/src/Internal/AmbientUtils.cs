using System;

namespace DravoTec.WinForms.Internal
{
	// Hands an ambient to a child part that wants one; null or unconcerned children are skipped.
	public static class AmbientUtils
	{
		public static void SetAmbient(object target, IAmbient ambient)
		{
			IRequiresAmbient requiresAmbient = target as IRequiresAmbient;
			if (requiresAmbient != null)
			{
				requiresAmbient.SetAmbient(ambient);
			}
		}

		public static void SetFrameAmbient(object target, IFrameAmbient ambient)
		{
			IRequiresFrameAmbient requiresAmbient = target as IRequiresFrameAmbient;
			if (requiresAmbient != null)
			{
				requiresAmbient.SetAmbient(ambient);
			}
		}
	}
}
