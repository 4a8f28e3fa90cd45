/*
 * Demonstrates the library on the console: it dispatches a traced command, sorts items with a
 * property-name comparer, detects a CSV separator and prints the UTC time, with every service
 * drawn from one resolver.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using XAct.Collections;
using XAct.Commands;
using XAct.Environment;

namespace XAct.Example
{
    public class Item
    {
        public string Name { get; set; }
        public int Price { get; set; }
    }

    public static class Program
    {
        public static void Main()
        {
            // First access builds the resolver and registers the library's declared default
            // bindings.
            IDependencyResolver resolver = DependencyResolver.Current;

            //Dispatch a command, traced to the console:
            Trace.Listeners.Add(new ConsoleTraceListener());
            // Registered before dispatch, so Execute finds a handler for the trace message.
            resolver.RegisterServiceBindingInIoC<ICommandMessageHandler<ITraceCommandMessage, ICommandResponse>, TraceCommandHandler>();
            // Passing true makes a missing dispatcher throw rather than return null.
            resolver.GetInstance<ICommandMessageDispatcher>(true)
                    .Execute<ITraceCommandMessage>(new TraceCommandMessage {Message = "Traced by the {0}", MessageArgs = new object[] {"TraceCommandHandler"}});

            //Sort by property names:
            var items = new List<Item> {new Item {Name = "Pen", Price = 2}, new Item {Name = "Ink", Price = 5}, new Item {Name = "Cap", Price = 2}};
            // Sorting descending by Price, then Name, turns Pen 2, Ink 5, Cap 2 into Ink 5, Pen 2,
            // Cap 2.
            items.Sort(new GenericComparer<Item>(SortDirection.Descending, "Price", "Name"));
            Console.WriteLine("Sorted by price, then name, descending: " + string.Join(", ", items.Select(i => i.Name + " " + i.Price)));

            //Detect a CSV separator (the comma inside quotes doesn't count):
            char separator = new StringReader("name;price\n\"Pen, blue\";2\n").DetectCSVSeparator(2, new[] {',', ';'});
            Console.WriteLine("CSV separator: '{0}'", separator);

            //Read the clock:
            Console.WriteLine("Now (UTC): {0:O}", resolver.GetInstance<IDateTimeService>(true).NowUTC);
        }
    }
}
