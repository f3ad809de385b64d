/*
 * Holds the owning border host, a new mutex and the border kind, set up through Initialize.
 */
using System.Threading;

namespace DravoTec.WinForms.Adornments;

internal struct BorderState
{
	internal ImageBorderHost Owner;

	internal Mutex Gate;

	internal ImageBorderType BorderKind;

	public void Initialize(ImageBorderHost owner)
	{
		Owner = owner;
		Gate = new Mutex();
	}
}
