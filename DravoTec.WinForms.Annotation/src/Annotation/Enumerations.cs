/*
 * Declares the shared value sets of the annotation code: attribute keys, object kinds, hit-test
 * flags, attach modes, command identifiers, image and balloon-tail options, and the two event
 * handler delegate types.
 */
using System;
namespace DravoTec.WinForms.Annotation {
	using DravoTec.WinForms.Annotation;

	public enum StdAttr {
		Color,
		Border,
		BorderColor,
		BorderWidth,
		BorderStyle,
		Attach,
		Enable,
		Link,
		Visible,
		Pattern,
	};

	public enum ObjType {
		None,
		Rect,
		Circle,
		Arrow,
		Arc,
		Picture,
		Text,
		Balloon,
		Group,
		Polygon
	};

	/// <summary>
	/// These are bit flags. The low four bits, masked by Cursor, carry a cursor code, and the
	/// higher bits carry actions. Each directional size flag includes Size, so SizeUp is 0x140 and
	/// Sizable is 0x40|0x200|0x800|1 = 0xA41.
	/// </summary>
	public enum HitFlag {
		NoHit = 0,
		Move = 0x10,
		Select = 0x20,
		Size = 0x40,
		SizeUp = Size | 0x100,
		SizeDown = Size | 0x200,
		SizeLeft = Size | 0x400,
		SizeRight = Size | 0x800,
		Multi = 0x1000,
		Activate = 0x2000,
		Modify = 0x4000,
		Capture = 0x8000,
		Locked = 0x10000,
		Cursor = 0xF,
		// Cursor codes index AnnotationList's cursor table: 1 size-all, 6 cross, 7 I-beam.
		Resize = Move | 1,
		Pen = 6,
		Text = 7,
		EndPoint = SizeUp | SizeLeft,
		Sizable = SizeDown | SizeRight | 1,
		/// <summary>
		/// ReverseX and ReverseY reuse the direction bits of SizeRight and SizeDown, without the
		/// Size bit.
		/// </summary>
		ReverseX = 0x800,
		ReverseY = 0x200,
		NoMove = Size,
		ModifyText = Modify | Activate
	};

	public enum AttachMode {
		None,
		Point,
		Elastic
	};

	public enum AnnCommandID {

		/// <summary>
		/// Selector takes FirstCommand itself and later members count up from it, so NewRectangle
		/// is 25857 and LoadPicture is 25888, inside the range that ends at LastCommand, 26112.
		/// </summary>
		FirstCommand = 25856,

		// reserved ids
		Reserved = FirstCommand + 255,

		// command ids
		Selector = FirstCommand,
		NewRectangle,
		NewCircle,
		NewArrow,
		NewArc,
		NewPicture,
		NewText,
		NewBalloon,
		NewPolygon,
		FillColor,
		BorderColor,
		Cut,
		Copy,
		Paste,
		BringToFront,
		SendToBack,
		Group,
		Ungroup,
		FlipVertical,
		FlipHorizontal,
		RotateRight,
		RotateLeft,
		Attach,
		Detach,
		AttachCenter,
		AttachElastic,
		Lock,
		Delete,
		Object,
		BorderWidth,
		BorderStyle,
		ChangeFont,
		LoadPicture,

		LastCommand = FirstCommand + 256

	};

	public enum AnnObjCustCmd {
		RightClick
	}

	public enum AnnImageMode {
		Original,
		Stretch,
		Tile
	}

	public enum BalloonTailCorner {
		TopLeft,
		TopRight,
		BottomRight,
		BottomLeft
	}

	public delegate void AnnotationCommandEventHandler(object sender, AnnotationCommandEventArgs e);

	public delegate void AnnotationEventHandler(object sender, AnnotationEventArgs e);
}
