/*
 * Exception for bad input that only passes its message to the base Exception.
 */
using System;

namespace DALVORO.Core.Exceptions
{
    public class DalvoroBadInputException : Exception
    {
        public DalvoroBadInputException(string message) : base(message)
        {
        }
    }
}
