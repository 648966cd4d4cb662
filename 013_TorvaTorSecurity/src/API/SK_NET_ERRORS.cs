namespace TorvaTor.Security.API
{
   /// <summary>
   /// SmartKey network device errors
   /// </summary>
   public enum SK_NET_ERRORS : short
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

      /// <summary>
      /// Not Supported
      /// </summary>
      ST_NET_ERROR = -5,
      
      /// <summary>
      /// Not Supported
      /// </summary>
      ST_CLOSE_ERROR = -6,
      
      /// <summary>
      /// Not Supported
      /// </summary>
      ST_ACCESS_ERROR = -7,
      
      /// <summary>
      /// Not Supported
      /// </summary>
      ST_USER_ERROR = -8,
      
      /// <summary>
      /// Not Supported
      /// </summary>
      ST_NET_PWD_ERR = -9,
      
      /// <summary>
      /// Not Supported
      /// </summary>
      ST_TSR_NOT_INST = -10,
      
      /// <summary>
      /// Not Supported
      /// </summary>
      ST_INIT_ERROR = -11,
      
      /// <summary>
      /// Not Supported
      /// </summary>
      ST_PATH_ERR = -12,
      
      /// <summary>
      /// Not Supported
      /// </summary>
      ST_DRIVER_NOT_INST = -13,
      
      /// <summary>
      /// Not Supported
      /// </summary>
      ST_TOO_MANY_OPEN_KEY = -14,
      
      /// <summary>
      /// Not Supported
      /// </summary>
      ST_NET_PASS_INVALID = -15,
      
      /// <summary>
      /// Not Supported
      /// </summary>
      ST_NET_CONF_ERROR = -21,
      
      /// <summary>
      /// Not Supported
      /// </summary>
      ST_NET_ANP_INIT_ERROR = -22,
      
      /// <summary>
      /// Not Supported
      /// </summary>
      ST_NET_TCPIP_INIT_ERROR = -23,
      
      /// <summary>
      /// Not Supported
      /// </summary>
      ST_NET_NOVELL_INIT_ERROR = -24,
      
      /// <summary>
      /// Not Supported
      /// </summary>
      ST_NET_LOCAL_INIT_ERROR = -25,
      
      /// <summary>
      /// The SDK cannot find the network key mapping file (netkey.ini)
      /// </summary>
      ST_NET_KEY_NOT_MAP = -26
   }
}
