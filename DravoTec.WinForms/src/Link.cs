using System.ComponentModel;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	/// <summary>
	/// A hyperlink of a chart element (title, point, grid line, annotation): the Url followed
	/// when the element is clicked, or a post back to the program that handles the click.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public sealed class Link : IPersistable, ILink
	{
		string url;
		bool postBack;
		IUIObject owner;
		ILinkHost host;

		public Link() { }

		internal Link(IUIObject owner, ILinkHost host, bool postBack)
		{
			Init(owner, host);
			this.postBack = postBack;
		}

		/// <summary>Binds the link to the element it belongs to and to the chart that follows it.</summary>
		internal void Init(IUIObject owner, ILinkHost host)
		{
			this.owner = owner;
			this.host = host;
		}

		/// <summary>Returns a copy bound to another element.</summary>
		internal Link Clone(IUIObject owner, ILinkHost host)
		{
			Link link = (Link)MemberwiseClone();
			link.Init(owner, host);
			return link;
		}

		/// <summary>Gets or sets the address the link goes to.</summary>
		[DefaultValue(null), NotifyParentProperty(true)]
		public string Url { get { return url; } set { url = value; } }

		/// <summary>Gets or sets whether a click is handed back to the program instead of followed.</summary>
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool PostBack { get { return postBack; } set { postBack = value; } }

		/// <summary>Gets whether the link leads nowhere.</summary>
		[Browsable(false)]
		public bool IsEmpty { get { return string.IsNullOrEmpty(url) && !postBack; } }

		/// <summary>The element the link belongs to.</summary>
		internal IUIObject Owner { get { return owner; } }

		internal ILinkHost Host { get { return host; } }

		/// <summary>Reads or writes the link of an element.</summary>
		internal static Link SerializeLink(IPersistBase persist, Link link)
		{
			return (Link)persist.Serialize("Link", link, "Link", ObjFlags.None);
		}

		void IPersistable.Serialize(bool isWriting, IPersistBase persist)
		{
			persist.Serialize("Url", ref url);
			persist.Serialize("PostBack", ref postBack, false);
		}

		public override string ToString() { return url ?? string.Empty; }
	}
}
