namespace TorvaTor.Security.API
{
   /// <summary>
   /// SmartKey network device commands
   /// </summary>
   public enum SK_NET_COMMANDS : short
   {
      /// <summary>
      /// Net protected process access ('A')
      /// </summary>
      NET_KEY_ACCESS = 65,

      /// <summary>
      /// Close process ('C')
      /// </summary>
      NET_KEY_CLOSE = 67,

      /// <summary>
      /// Open process ('O')
      /// </summary>
      NET_KEY_OPEN = 79,

      /// <summary>
      /// User number ('U')
      /// </summary>
      USER_NUMBER_MODE = 85
   }
}
