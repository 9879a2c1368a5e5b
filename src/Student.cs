/*
 * Holds one accepted row's nine CSV fields as unparsed strings; Program fills each property from a
 * fixed column position and serializes lists of these to data.json.
 */
using System;

namespace cw2
{
    class Student
    {
        public string Imie { get; set; }
        public string Nazwisko { get; set; }
        public string Email { get; set; }
        public string Dzial { get; set; }
        public string System { get; set; }
        public string Index { get; set; }
        public string Urodziny { get; set; }
        public string Ojciec { get; set; }
        public string Matka { get; set; }

    }
}
