namespace TorvaTor.Security.API
{
   /// <summary>
   /// SmartKey network device types
   /// </summary>
   public enum SK_NET_TYPES : byte
   {
      /// <summary>
      /// Local key
      /// </summary>
      NET_TYPE_LOCAL = 0,

      /// <summary>
      /// IPX interface
      /// </summary>
      NET_TYPE_IPX = 1,

      /// <summary>
      /// ANASAPI interface
      /// </summary>
      NET_TYPE_ANP = 2,

      /// <summary>
      /// TCP/IP interface
      /// </summary>
      NET_TYPE_TCPIP = 3
   }
}
