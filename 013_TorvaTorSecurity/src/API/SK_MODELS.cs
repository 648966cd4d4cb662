namespace TorvaTor.Security.API
{
   /// <summary>
   /// SmartKey standalone device models
   /// </summary>
   public enum SK_MODELS : byte
   {
      /// <summary>
      /// Unrecognized device ('0')
      /// </summary>
      SKEY_NONE = 48,
      
      /// <summary>
      /// 64 bytes password, 10 scramble bytes, sn and locating ('1')
      /// </summary>
      SKEY_FX = 49,
      
      /// <summary>
      /// 64 bytes password, 10 scramble bytes ('2')
      /// </summary>
      SKEY_PR = 50,
      
      /// <summary>
      /// 16 bytes password ('3')
      /// </summary>
      SKEY_EP = 51,
      
      /// <summary>
      /// Network 5 ('4')
      /// </summary>
      SKEY_NET_5 = 52,
      
      /// <summary>
      /// Network 10 ('5')
      /// </summary>
      SKEY_NET_10 = 53,
      
      /// <summary>
      /// Network 25 ('6')
      /// </summary>
      SKEY_NET_25 = 54,
      
      /// <summary>
      /// Network 50 ('7')
      /// </summary>
      SKEY_NET_50 = 55,
      
      /// <summary>
      /// Network ('8')
      /// </summary>
      SKEY_NET_NL = 56,
      
      /// <summary>
      /// 16 bytes password, legacy ('9')
      /// </summary>
      SKEY_SP = 57,
      
      /// <summary>
      /// 64 bytes password, 10 scramble bytes, sn and locating ('A')
      /// </summary>
      SKEY_NET = 65,

      /// <summary>
      /// Super Pro = 16 bytes password, 352 bytes block data, extended reading, antihacking, legacy ('B')
      /// </summary>
      SKEY_SB = 66,

      /// <summary>
      /// EEPROM Key = extended data by w command, write protection without reset ('C')
      /// </summary>
      SKEY_WI = 67
   }
}
