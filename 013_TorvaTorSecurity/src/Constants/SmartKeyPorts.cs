namespace TorvaTor.Security.Constants
{
   /// <summary>
   /// Smart key port constants
   /// </summary>
   internal enum SmartKeyPorts
   {
      /// <summary>
      /// Standalone Smart Key
      /// </summary>
      USB_101 = 101,

      /// <summary>
      /// Networkable Smart Key
      /// </summary>
      USB_102 = 102,

      /// <summary>
      /// Clinical Smart Key
      /// </summary>
      USB_103 = 103
   }
}
