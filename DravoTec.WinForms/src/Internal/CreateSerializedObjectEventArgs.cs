using System;
using System.Reflection;

#pragma warning disable 1591


namespace DravoTec.WinForms.Internal
{
   public class CreateSerializedObjectEventArgs : EventArgs
   {
      private Type type;
      private Assembly mainAssembly;
      private Object returnObject;

      public CreateSerializedObjectEventArgs(Type type, Assembly mainAssembly)
      {
         this.type = type;
         this.mainAssembly = mainAssembly;
      }

      /// <summary>
      /// The type description of the object that needs to be 
      /// constructed and deserialized
      /// </summary>
      public Type Type { get { return type; } }

      /// <summary>
      /// Assembly that contains the type
      /// </summary>
      public Assembly MainAssembly { get { return mainAssembly; } }

      /// <summary>
      /// Object to be assigned by the caller based on the Type (and optionally
      /// MainAssembly).
      /// </summary>
      public object Object
      {
         get { return returnObject; }
         set { returnObject = value; }
      }
   }
}
