/*
 * Three overloads for reporting an exception, optionally with a title and a message.
 */
using System;

namespace QuabeRa.Utils.Interfaces
{
    public interface IExceptionHandler
    {
        void ShowError(Exception ex);

        void ShowError(Exception ex, string title);

        void ShowError(Exception ex, string message, string title);
    }
}
