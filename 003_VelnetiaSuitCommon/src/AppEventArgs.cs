/*
 * Carries one message between application modules as an event payload: which module and code it
 * came from, which module and code it is meant for, a message type, a text and an untyped data
 * object. There is no constructor, so a sender fills the fields through the setters after creating
 * the instance. Until set, the two enum fields hold their zero value, the two codes are 0, and the
 * text and data are null. Every property is a plain read/write pass-through to its private field,
 * with no checks.
 */
namespace Velnetia.Suit.Common
{
   using System;

   public class AppEventArgs : EventArgs
   {
      /// <summary>
      /// Instances are mutable and passed by reference, so a handler that assigns any property
      /// changes it for every other holder of the same object.
      /// </summary>
      private global::Velnetia.Suit.Common.AppModuleEnum source;
      private int sourceCode;
      private int targetCode;
      private global::Velnetia.Suit.Common.AppModuleEnum target;
      private global::Velnetia.Suit.Common.AppMessType messType;
      private string messString;
      private object data;

      public global::Velnetia.Suit.Common.AppModuleEnum Source
      {
         // NoInlining makes each accessor a real method call that the JIT may not fold into its
         // caller; every accessor in the class carries the same attribute.
         [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get
         {
            return this.source;
         }
         [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set
         {
            this.source = value;
         }
      }

      /// <summary>
      /// No range is enforced on either code; any int, including negative values, is stored as
      /// given.
      /// </summary>
      public int SourceCode
      {
         [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get
         {
            return this.sourceCode;
         }
         [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set
         {
            this.sourceCode = value;
         }
      }

      public int TargetCode
      {
         [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get
         {
            return this.targetCode;
         }
         [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set
         {
            this.targetCode = value;
         }
      }

      public global::Velnetia.Suit.Common.AppModuleEnum Target
      {
         [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get
         {
            return this.target;
         }
         [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set
         {
            this.target = value;
         }
      }

      public global::Velnetia.Suit.Common.AppMessType MessType
      {
         [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get
         {
            return this.messType;
         }
         [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set
         {
            this.messType = value;
         }
      }

      public string MessString
      {
         [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get
         {
            return this.messString;
         }
         [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set
         {
            this.messString = value;
         }
      }

      /// <summary>
      /// Typed as object, so a reader must know what the sender stored and cast it; a wrong cast
      /// throws at the reader, not here.
      /// </summary>
      public object Data
      {
         [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         get
         {
            return this.data;
         }
         [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         set
         {
            this.data = value;
         }
      }
   }
}
