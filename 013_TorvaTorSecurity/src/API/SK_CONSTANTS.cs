namespace TorvaTor.Security.API
{
   /// <summary>
   /// SmartKey standalone device service constants
   /// </summary>
   public enum SK_CONSTANTS : int
   {
      /// <summary>
      /// Scramble length
      /// </summary>
      SCRAMBLE_LENGTH = sizeof(int) * 2,

      /// <summary>
      /// Label length
      /// </summary>
      LABEL_LENGTH = 16,

      /// <summary>
      /// Password length
      /// </summary>
      PASSWORD_LENGTH = 16,

      /// <summary>
      /// Data length
      /// </summary>
      DATA_LENGTH = 64,

      /// <summary>
      /// Extended data length
      /// </summary>
      EXTENDED_DATA_LENGTH = DATA_LENGTH * 0x05 + 0x20
   }
}
