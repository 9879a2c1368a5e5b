/*
 * Reads comma-separated student rows from Data/dane.csv and keeps each valid row as a Student. It
 * writes the kept students to data.json, and writes every rejected row, as its array of split
 * fields, to log.txt. A row is rejected when it does not split into exactly nine fields, when any
 * field contains a space, or when an earlier kept student has the same Imie, Nazwisko and Index.
 * Both outputs are serialized with System.Text.Json only after the whole file has been read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
namespace cw2
{
    class Program
    {
        static void Main(string[] args)
        {
 
            string nameFile = "Data/dane.csv";
            List<Student> data = new List<Student>();
            List<string[]> bad = new List<string[]>();
            FileInfo fileInfo = new FileInfo(nameFile);
            using (StreamReader stream = new StreamReader(fileInfo.OpenRead()))
            {

                string line = null;
                while ((line = stream.ReadLine()) != null)
                {
                    string[] tab = line.Split(','); // tworzenie tablicy podzielonej na podstawie znaku ,

                    // Checking the count first guarantees that hasSpace can index positions 0 to 8
                    // without going out of range.
                    if(tab.Length != 9)
                    {
                        bad.Add(tab);
                        continue;
                    }
                    if(hasSpace(tab))
                    {
                        bad.Add(tab);
                        continue;
                    }
                    Student student = new Student { Imie = tab[0], Nazwisko = tab[1], Dzial = tab[2], System = tab[3], Index = tab[4], Urodziny = tab[5], Email = tab[6], Ojciec = tab[7], Matka = tab[8] };
                    // The first kept row wins, so a later row with the same name and Index is
                    // logged even if its other fields differ.
                    if (cont(student , data))
                    {
                        bad.Add(tab);
                        continue;
                    }

                    data.Add(student);
                }
                string json = JsonSerializer.Serialize<List<Student>>(data);

                File.WriteAllText("data.json", json);
                string txt = JsonSerializer.Serialize<List<string[]>>(bad);
                File.WriteAllText("log.txt", txt);
            }


        }
        static bool hasSpace(string[] ar)
        {
            for(int i = 0; i < 9; i++)
            {
                if(ar[i].Contains(" "))
                {
                    return true;
                }
            }
            return false;
        }
        static bool cont(Student st, List<Student> list)
        {
            foreach (Student s in list)
            {
                if (st.Imie == s.Imie && st.Nazwisko == s.Nazwisko && st.Index == s.Index) return true;
            }
            return false;

        }

    }
}
