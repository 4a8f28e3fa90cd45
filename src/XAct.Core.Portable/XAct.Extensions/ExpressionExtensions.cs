/*
 * Combines predicate expression trees with short-circuit OR and AND, and supplies always-true and
 * always-false seeds to start such chains. The second predicate's parameters are not rewritten;
 * instead it is wrapped in an invocation applied to the first predicate's parameters, so each
 * result keeps expr1's parameter list.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
namespace XAct
{
    public static class ExpressionExtensions
    {
        public static Expression<Func<T, bool>> Or<T>(this Expression<Func<T, bool>> expr1, Expression<Func<T, bool>> expr2)
        {
            // Invoking expr2 with expr1's parameters keeps expr2's own parameter from appearing
            // unbound in the new lambda.
            InvocationExpression l_expr2Right = Expression.Invoke(expr2, expr1.Parameters.Cast<Expression>());
            return Expression.Lambda<Func<T, bool>>(Expression.OrElse(expr1.Body, l_expr2Right), expr1.Parameters);
        }
        public static Expression<Func<T, bool>> And<T>(this Expression<Func<T, bool>> expr1, Expression<Func<T, bool>> expr2)
        {
            InvocationExpression l_expr2Right = Expression.Invoke(expr2, expr1.Parameters.Cast<Expression>());
            return Expression.Lambda<Func<T, bool>>(Expression.AndAlso(expr1.Body, l_expr2Right), expr1.Parameters);
        }
        public static class PredicateBuilder
        {
            /// <summary>
            /// Seed for And chains: True&lt;int&gt;().And(x =&gt; x &gt; 3) yields f =&gt; true
            /// &amp;&amp; Invoke(x =&gt; x &gt; 3, f).
            /// </summary>
            public static Expression<Func<T, bool>> True<T>()
            {
                ParameterExpression l_parameter = System.Linq.Expressions.Expression.Parameter(typeof(T), "f");
                return Expression.Lambda<Func<T, bool>>(Expression.Constant(true, typeof(bool)), new[] { l_parameter });
            }
            /// <summary>
            /// Seed for Or chains: False&lt;int&gt;().Or(x =&gt; x &gt; 3) yields f =&gt; false ||
            /// Invoke(x =&gt; x &gt; 3, f).
            /// </summary>
            public static Expression<Func<T, bool>> False<T>()
            {
                ParameterExpression l_parameter = System.Linq.Expressions.Expression.Parameter(typeof(T), "f");
                return Expression.Lambda<Func<T, bool>>(Expression.Constant(false, typeof(bool)), new[] { l_parameter });
            }
        }
    }
}
