using System;

// ReSharper disable once CheckNamespace
namespace IdleCore
{
    public interface IncomeCalculatorTimeInvoker
    {
        void CalculationChooser(DateTime utcNow);
    }
}
