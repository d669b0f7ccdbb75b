/*
 * Signals an expert advisor field that breaks a length limit.
 */
using System;

namespace GALNOTIA{
    internal class ExpertAdvisorFormatException : Exception{

        public ExpertAdvisorFormatException(string message)
            : base(message){

        }

    }

}
