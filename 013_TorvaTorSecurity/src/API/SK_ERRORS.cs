namespace TorvaTor.Security.API
{
   /// <summary>
   /// SmartKey standalone device errors
   /// </summary>
   public enum SK_ERRORS : short
   {
      /// <summary>
      /// No error
      /// </summary>
      ST_OK = 0,
      
      /// <summary>
      /// No key
      /// </summary>
      ST_NONE_KEY = -1,
      
      /// <summary>
      /// Not Supported
      /// </summary>
      ST_SYNT_ERR = -2,
      
      /// <summary>
      /// Not Supported
      /// </summary>
      ST_LABEL_FAILED = -3,
      
      /// <summary>
      /// Not Supported
      /// </summary>
      ST_PW_DATA_FAILED = -4,

      /// <summary>
      /// Execution error
      /// </summary>
      ST_EXEC_ERROR = -16,

      /// <summary>
      /// Hardware failure
      /// </summary>
      ST_HW_FAILURE = -20,
   }
}
