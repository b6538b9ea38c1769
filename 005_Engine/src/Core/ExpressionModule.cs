/*
 * Builds PLC logic as object trees: expressions read bool values from storages and combine them
 * with And, Or and Not, and statements evaluate them each scan to write a target or drive a timer.
 * Evaluation happens when Do is called, so a statement sees values that earlier statements wrote
 * in the same scan, and statement order decides the result.
 */
using System.Collections.Generic;
using System.Linq;
using Engine.Core.Interface;

namespace Engine.Core
{
    /// <summary>Expressions over storages and the statements of a PLC program.</summary>
    public static class ExpressionModule
    {
        /// <summary>
        /// Storages gives one entry for each Terminal, so a storage used twice in an expression is
        /// listed twice.
        /// </summary>
        public abstract class Expression
        {
            public abstract bool Evaluate();
            public abstract IEnumerable<IStorage> Storages { get; }
        }

        /// <summary>Reads a bool storage, or a timer's Q.</summary>
        public class Terminal : Expression
        {
            public Terminal(IStorage storage) { Storage = storage; }
            public IStorage Storage { get; }
            /// <summary>
            /// A timer's Value is its Q, set by its last Run, so reading it here gives the timer's
            /// output from its most recent TimerStatement.
            /// </summary>
            public override bool Evaluate() => (bool)Storage.Value;
            public override IEnumerable<IStorage> Storages => new[] { Storage };
        }

        public class And : Expression
        {
            public And(params Expression[] args) { Args = args; }
            public Expression[] Args { get; }
            /// <summary>
            /// With no arguments All gives true, so an empty And is always true.
            /// </summary>
            public override bool Evaluate() => Args.All(a => a.Evaluate());
            public override IEnumerable<IStorage> Storages => Args.SelectMany(a => a.Storages);
        }

        public class Or : Expression
        {
            public Or(params Expression[] args) { Args = args; }
            public Expression[] Args { get; }
            /// <summary>
            /// With no arguments Any gives false, so an empty Or is always false.
            /// </summary>
            public override bool Evaluate() => Args.Any(a => a.Evaluate());
            public override IEnumerable<IStorage> Storages => Args.SelectMany(a => a.Storages);
        }

        public class Not : Expression
        {
            public Not(Expression arg) { Arg = arg; }
            public Expression Arg { get; }
            public override bool Evaluate() => !Arg.Evaluate();
            public override IEnumerable<IStorage> Storages => Arg.Storages;
        }

        public abstract class Statement
        {
            /// <summary>Runs the statement for one scan of scanMs.</summary>
            public abstract void Do(int scanMs);
            /// <summary>Every storage the statement reads or writes.</summary>
            public abstract IEnumerable<IStorage> Storages { get; }
        }

        /// <summary>Target := Expression.</summary>
        public class Assign : Statement
        {
            public Assign(IStorage target, Expression expression) { Target = target; Expression = expression; }
            public IStorage Target { get; }
            public Expression Expression { get; }
            /// <summary>
            /// The target is written at once rather than at the end of the scan, so later
            /// statements in the same scan read the new value.
            /// </summary>
            public override void Do(int scanMs) => Target.Value = Expression.Evaluate();
            public override IEnumerable<IStorage> Storages => Expression.Storages.Concat(new[] { Target });
        }

        /// <summary>Runs a timer with IN = Input.</summary>
        public class TimerStatement : Statement
        {
            public TimerStatement(TimerModule.TimerCounterBaseStruct timer, Expression input) { Timer = timer; Input = input; }
            public TimerModule.TimerCounterBaseStruct Timer { get; }
            public Expression Input { get; }
            /// <summary>
            /// scanMs is how far the timer's elapsed time advances while its IN stays on.
            /// </summary>
            public override void Do(int scanMs) => Timer.Run(Input.Evaluate(), scanMs);
            public override IEnumerable<IStorage> Storages => Input.Storages.Concat(new[] { Timer });
        }

        public class CommentedStatement
        {
            public CommentedStatement(string comment, Statement statement) { Comment = comment; Statement = statement; }
            public string Comment { get; }
            public Statement Statement { get; }
        }
    }
}
