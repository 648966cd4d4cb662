namespace TorvaTor.Security.Legacy
{
   /// <summary>
   /// License Demo Periods
   /// </summary>
   public enum DemoPeriod : int
   {
      /// <summary>
      /// No license 0-Day Run
      /// </summary>
      Days0 = 0,
   
      /// <summary>
      /// No license 10-Day Run
      /// </summary>
      Days10 = 10,
   
      /// <summary>     
      /// No license 15-Day Run
      /// </summary>
      Days15 = 15,
   
      /// <summary>
      /// No license 20-Day Run
      /// </summary>
      Days20 = 20,
   
      /// <summary>
      /// No license 30-Day Run
      /// </summary>
      Days30 = 30,
   
      /// <summary>
      /// No license 45-Day Run
      /// </summary>
      Days45 = 45,
   
      /// <summary>
      /// No license 60-Day Run
      /// </summary>
      Days60 = 60,
   
      /// <summary>
      /// No license 90-Day Run
      /// </summary>
      Days90 = 90,
   
      /// <summary>
      /// No license 120-Day Run
      /// </summary>
      Days120 = 120,
   
      /// <summary>
      /// No license perpetual Run
      /// </summary>
      Perpetual = 36525
   }
}
