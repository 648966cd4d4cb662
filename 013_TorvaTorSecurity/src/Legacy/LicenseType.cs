namespace TorvaTor.Security.Legacy
{
   /// <summary>
   /// License Type
   /// </summary>
   public enum LicenseType : int
   {
      /// <summary>
      /// Software time limited
      /// </summary>
      SoftwareTimeLimited = 0x00,

      /// <summary>
      /// Software perpetual
      /// </summary>
      SoftwarePerpetual = 0x01,

      /// <summary>
      /// Hardware perpetual
      /// </summary>
      HardwarePerpetual = 0x02,

      /// <summary>
      /// Hardware time limited
      /// </summary>
      HardwareTimeLimited = 0x08,

      /// <summary>
      /// No license type
      /// </summary>
      None = 0x10
   }
}
