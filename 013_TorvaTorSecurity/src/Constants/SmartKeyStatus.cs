namespace TorvaTor.Security.Constants
{
   /// <summary>
   /// Smart Key Status constants
   /// </summary>
   internal enum SmartKeyStatus
   {
      /// <summary>
      /// Not ok (no key found)
      /// </summary>
      ST_NONE_KEY = 0,

      /// <summary>
      /// Not ok (password clean, fix error)
      /// </summary>
      ST_PW_DATA_FAILED = -1,

      /// <summary>
      /// Ok
      /// </summary>
      ST_OK = 1
   }
}
