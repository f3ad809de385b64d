using System;

namespace DravoTec.WinForms.Annotation
{
	public class AnnotationEventArgs : EventArgs
	{
		private AnnotationObject annotationObject;

		public AnnotationEventArgs(AnnotationObject annotationObject)
		{
			this.annotationObject = annotationObject;
		}

		public AnnotationObject Object
		{
			get { return annotationObject; }
		}
	}

	public class AnnotationCommandEventArgs : EventArgs
	{
		private int commandId;

		/// <summary>
		/// Set by a handler to cancel the built-in action of the command.
		/// </summary>
		public bool Cancel;

		public AnnotationCommandEventArgs(int commandId)
		{
			this.commandId = commandId;
		}

		public int CommandId
		{
			get { return commandId; }
		}
	}
}
