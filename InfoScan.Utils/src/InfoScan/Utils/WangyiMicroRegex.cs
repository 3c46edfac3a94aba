/*
 * Provides an InitProperty hook whose body is empty, so calling it sets up nothing.
 */
using System;

namespace InfoScan.Utils
{
    [Serializable]
    public class WangyiMicroRegex
    {
        public static void InitProperty()
        { 
        
        }
    }
}
