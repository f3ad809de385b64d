using System;

namespace DravoTec.WinForms.Adornments
{
	public enum GradientType
	{
		Horizontal, Vertical, ForwardDiagonal, BackwardDiagonal, Radial, Angled
	}

	public enum ImageBorderType
	{
		Bevel, Emboss, Arch, Arch2, Arch3, Arch4, Solid, Solid2, Solid3, Solid4, Solid5, Solid6, Solid7,
		Solid8, Pipe, Glass, Rounded, Rounded2, RoundedShadow, Rounded3
	}
}
