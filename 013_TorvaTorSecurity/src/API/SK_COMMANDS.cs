namespace TorvaTor.Security.API
{
   /// <summary>
   /// SmartKey standalone device commands
   /// </summary>
   public enum SK_COMMANDS : short
   {
      /// <summary>
      /// The scrambling mode with a supplied scramble ('s')
      /// </summary>
      SCRAMBLING_MODE = 115,

      /// <summary>
      /// The reading mode ('r')
      /// </summary>
      READING_MODE = 114,

      /// <summary>
      /// The writing mode ('w')
      /// </summary>
      WRITING_MODE = 119,

      /// <summary>
      /// Disallow writing to a password ('f')
      /// </summary>
      FIXING_MODE = 102,

      /// <summary>
      /// Finds smart keys ('l')
      /// </summary>
      LOCATING_MODE = 108,

      /// <summary>
      /// Compares scramble bytes ('c')
      /// </summary>
      COMPARING_MODE = 99,

      /// <summary>
      /// Programs the scramble bytes of a smart key ('p')
      /// </summary>
      PROGRAMMING_MODE = 112,

      /// <summary>
      /// Reads the model number from the device ('m')
      /// </summary>
      MODEL_READING_MODE = 109,

      /// <summary>
      /// The device encryption mode ('e')
      /// </summary>
      ENCRYPTING_MODE = 101,

      /// <summary>
      /// Block reading ("rb")
      /// </summary>
      BLOCK_READING_MODE = 'r' << 8 | 'b',

      /// <summary>
      /// Block writing ("wb")
      /// </summary>
      BLOCK_WRITING_MODE = 'w' << 8 | 'b',

      /// <summary>
      /// Reads the serial number from the device ('n')
      /// </summary>
      SERIAL_NUMBER_READING_MODE = 110,

      /// <summary>
      /// Reads the protection bytes from the device ('x')
      /// </summary>
      FIX_READING_MODE = 120,

      /// <summary>
      /// Extended device reading ('h')
      /// </summary>
      EXT_MODEL_READING_MODE = 104,

      /// <summary>
      /// Fail counter reading ('a')
      /// </summary>
      FAIL_COUNTER_READING_MODE = 97,

      /// <summary>
      /// Device deactivate ("dd")
      /// </summary>
      DEACTIVATE_ACCESS_MODE = 'd' << 8 | 'd',

      /// <summary>
      /// Device activate ("ad")
      /// </summary>
      ACTIVATE_ACCESS_MODE = 'a' << 8 | 'd',

      /// <summary>
      /// Antihacker function ('t')
      /// </summary>
      ANTIHACKER_MODE = 116
   }
}
