/*
 * Five static classes, each pairing a fixed GUID, a display name and a ParameterType for one
 * electrical parameter, so code can refer to these parameters without looking them up.
 */
using System;
using Newtonsoft.Json;

namespace TorvaTor.Cloud.API.ResourceModels.Parameters
{
    public static class Frequency
    {
        /// <summary>
        /// A Guid cannot be a const, so it is a getter that parses the same text on each read.
        /// Every call returns an equal value, so comparing with == works.
        /// </summary>
        public static Guid Guid => new Guid("50ab068c-d2da-4373-95a2-838984bb1755");
        public const String Name = "Frequency";
        public const ParameterType Type = ParameterType.Frequency;
    }
    public static class ElectricPower
    {
        public static Guid Guid => new Guid("649892fc-a66b-4db9-8aad-e09dc9c7822c");
        public const String Name = "Electric power";
        public const ParameterType Type = ParameterType.ElectricPower;
    }
    public static class ElectricCurrent
    {
        public static Guid Guid => new Guid("ac6d285b-4eca-404a-90ac-7e9cef5cb22b");

        public const String Name = "Electric current";
        public const ParameterType Type = ParameterType.ElectricCurrent;
    }
    public static class ElectricPotential
    {
        public static Guid Guid => new Guid("c520feb4-f167-44fa-a60e-17bb8d4e8cec");
        public const String Name = "Electric potential";
        public const ParameterType Type = ParameterType.ElectricPotential;
    }
    public static class ElectricPhase
    {
        public static Guid Guid => new Guid("33e46941-db27-40b3-b29b-657441248013");

        public const String Name = "Electric phase";
        public const ParameterType Type = ParameterType.ElectricPhase;
    }
}
