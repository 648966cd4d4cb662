namespace TorvaTor.Security
{
   /// <summary>
   /// License Trial Periods
   /// </summary>
   public enum TrialPeriods : int
   {
      /// <summary>
      /// Trial Period 0 Days
      /// </summary>
      Days0 = 0,

      /// <summary>
      /// Trial Period 1 Day
      /// </summary>
      Days1 = 1,

      /// <summary>
      /// Trial Period 5 Days
      /// </summary>
      Days5 = 5,

      /// <summary>
      /// Trial Period 7 Days
      /// </summary>
      Days7 = 7,

      /// <summary>
      /// Trial Period 10 Days
      /// </summary>
      Days10 = 10,

      /// <summary>
      /// Trial Period 15 Days
      /// </summary>
      Days15 = 15,

      /// <summary>
      /// Trial Period 20 Days
      /// </summary>
      Days20 = 20,

      /// <summary>
      /// Trial Period 25 Days
      /// </summary>
      Days25 = 25,

      /// <summary>
      /// Trial Period 30 Days
      /// </summary>
      Days30 = 30,

      /// <summary>
      /// Trial Period 45 Days
      /// </summary>
      Days45 = 45,

      /// <summary>
      /// Trial Period 60 Days
      /// </summary>
      Days60 = 60,

      /// <summary>
      /// Trial Period 75 Days
      /// </summary>
      Days75 = 75,

      /// <summary>
      /// Trial Period 90 Days
      /// </summary>
      Days90 = 90,

      /// <summary>
      /// Trial Period 120 Days
      /// </summary>
      Days120 = 120,

      /// <summary>
      /// Trial Period 180 Days
      /// </summary>
      Days180 = 180,

      /// <summary>
      /// Trial Period 365 Days
      /// </summary>
      Days365 = 365,

      /// <summary>
      /// Trial Period without end (36525 Days, 100 years)
      /// </summary>
      Forever = 36525
   }
}
