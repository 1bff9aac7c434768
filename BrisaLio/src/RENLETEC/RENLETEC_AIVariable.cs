/*
 * Keeps an AI variable's text in Value and its resolved form in realValue; an "R" prefix means a
 * random number between two comma-separated bounds.
 */
namespace RENLETEC
{
    using System;

    public class RENLETEC_AIVariable
    {
        public string name;
        public string realValue;
        public string Value;

        public void init()
        {
            this.realValue = this.Value;
            if (this.Value.StartsWith("R"))
            {
                // Value loses its "R", so "R2,5" becomes "2,5", and a repeated init copies that
                // text unchanged into realValue.
                this.Value = this.Value.Substring(1);
                string[] strArray = this.Value.Split(new char[] { ',' });
                float a = float.Parse(strArray[0]);
                float b = float.Parse(strArray[1]);
                this.realValue = string.Empty + Z_Tools.getRandomATOB(a, b);
            }
        }
    }
}
