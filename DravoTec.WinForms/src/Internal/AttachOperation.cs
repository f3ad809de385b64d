namespace DravoTec.WinForms.Internal
{
	// How IContainerX.SolveAttach converts: Get turns a pixel position into chart values, Set
	// turns chart values back into a pixel position.
	public enum AttachOperation
	{
		Get, Set
	}
}
