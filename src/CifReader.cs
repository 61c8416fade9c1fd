/*
 * Turns a CIF file into a list of data blocks in two layers. Tokenize lazily splits the character
 * stream into tokens that carry their starting line. ReadFile pulls those tokens one at a time
 * through a four-state machine: it opens a block at each data_ header, groups a loop_ header with
 * its value rows, and pairs each lone tag with the token after it. TagsOfInterest, when set,
 * decides which tags become items. The stream and the enumerator are disposed when ReadFile
 * returns or throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Linq;

namespace checkCIF_DFT
{
    /// <summary>
    /// Main public entry point. Reads a CIF file from disk and returns a list
    /// of parsed data blocks. Internally drives the tokenizer through a small
    /// state machine to assemble tags, loops, and values.
    /// </summary>
    internal class CifReader
    {
        /// <summary>
        /// If non-null, only tags in this set are collected into data items.
        /// All other tags (and their values) are skipped. Pass null to keep
        /// everything (generic mode).
        /// </summary>
        public HashSet<string>? TagsOfInterest { get; set; }

        /// <summary>
        /// Everything is streamed and no token list is built. The single-tag branch advances the
        /// same enumerator to take its value, so the state loop and that branch must share one
        /// enumerator. Blocks are returned in file order, and a file with no data_ header yields an
        /// empty list.
        /// </summary>
        public List<CifDataBlock> ReadFile(string path)
        {
            List<CifDataBlock> result = new();

            using (var sr = new StreamReader(path))
            using (var enumerator = Tokenize(sr).GetEnumerator())
            {
                // collectState leaves NoCollect only at a data_ header, so currentBlock is
                // non-null in every branch below. currentRow holds a loop's values until a full
                // row is ready.
                CollectState collectState = CollectState.NoCollect;
                CifDataBlock? currentBlock = null;
                CifDataItem? currentItem = null;
                List<CifToken> currentRow = new();

                while (enumerator.MoveNext())
                {
                    CifToken current = enumerator.Current;

                    // Data block header resets state for each new block
                    if (current.value.StartsWith("data_", StringComparison.OrdinalIgnoreCase))
                    {
                        // Any token whose text starts with data_, in any case, opens a block named
                        // by the rest of the text; data_NaCl gives the name NaCl. A partial loop
                        // row still pending from the previous block is discarded.
                        currentBlock = new CifDataBlock(current.value.Substring("data_".Length));
                        result.Add(currentBlock);
                        currentItem = null;
                        currentRow.Clear();
                        collectState = CollectState.CollectSingleLine;
                        continue;
                    }
                    else if (collectState == CollectState.NoCollect)
                    {
                        // Nothing in progress; skip tokens until the next data_ header.
                        continue;
                    }

                    // loop_ is checked before the state branches, so it always starts a fresh
                    // item, even in the middle of another loop's values. The item is attached to
                    // the block only once its header proves relevant.
                    if (current.value.Equals("loop_", StringComparison.OrdinalIgnoreCase))
                    {
                        currentItem = new CifDataItem()
                        {
                            Tags = new List<CifToken>(),
                            ValueRows = new List<CifToken[]>()
                        };
                        currentRow.Clear();
                        collectState = CollectState.CollectLoopHeader;
                        continue;
                    }

                    // Tags are gathered until the first token that does not start with an
                    // underscore. That token is not consumed here: control falls through, so it
                    // becomes the first loop value. If the loop is dropped, the single-line branch
                    // ignores it like every other value of that loop.
                    if (collectState == CollectState.CollectLoopHeader)
                    {
                        if (current.value.StartsWith("_"))
                        {
                            currentItem.Tags.Add(current);
                            continue;
                        }

                        // Header tags ended. If none of the tags are wanted, drop
                        // the loop and skip its values as unrelated single-line tokens.
                        bool anyOfInterest = TagsOfInterest == null
                            || currentItem.Tags.Any(t => TagsOfInterest.Contains(t.value));

                        // With TagsOfInterest set, one wanted tag keeps the whole loop, columns of
                        // unwanted tags included. A header of _atom_site_label and
                        // _atom_site_occupancy is kept in full.
                        if (!anyOfInterest)
                        {
                            currentItem = null;
                            collectState = CollectState.CollectSingleLine;
                        }
                        else
                        {
                            // Attach the item before its values are collected.
                            currentBlock.Items.Add(currentItem);
                            collectState = CollectState.CollectLoopValues;
                        }
                    }

                    // Values are dealt into rows of width Tags.Count. With 3 tags and 7 values,
                    // two rows are stored. The seventh value stays pending until a tag, loop_ or
                    // data_ discards it, and it is not stored if the file ends first.
                    if (collectState == CollectState.CollectLoopValues)
                    {
                        if (current.value.Equals("loop_", StringComparison.OrdinalIgnoreCase)
                            || current.value.StartsWith("_"))
                        {
                            // A token starting with an underscore ends the loop. The state
                            // switches to single-line and falls through, so the same token is
                            // handled as a lone tag below.
                            currentItem = null;
                            currentRow.Clear();
                            collectState = CollectState.CollectSingleLine;
                        }
                        else
                        {
                            currentRow.Add(current);
                            if (currentRow.Count == currentItem.Tags.Count)
                            {
                                currentItem.ValueRows.Add(currentRow.ToArray());
                                currentRow = new List<CifToken>();
                            }
                        }
                    }

                    // Outside loops only tags matter; a stray token that does not start with an
                    // underscore is ignored.
                    if (collectState == CollectState.CollectSingleLine)
                    {
                        if (current.value.StartsWith("_"))
                        {
                            if (TagsOfInterest == null || TagsOfInterest.Contains(current.value))
                            {
                                // The tag's value is read directly off the enumerator, so it is
                                // never tested against data_ or loop_, even if its text looks like
                                // one. A tag at the very end of the file with no value adds
                                // nothing.
                                bool hasValue = enumerator.MoveNext();
                                if (hasValue)
                                {
                                    CifDataItem item = new CifDataItem()
                                    {
                                        Tags = new List<CifToken>() { current },
                                        ValueRows = new List<CifToken[]>() { new CifToken[] { enumerator.Current } }
                                    };
                                    currentBlock.Items.Add(item);
                                }
                            }
                            else
                            {
                                // Skip this tag's value without adding to block.Items
                                enumerator.MoveNext();
                            }
                        }
                    }

                }
            }

            return result;
        }

        /// <summary>
        /// State machine phase while walking the token stream.
        /// </summary>
        private enum CollectState
        {
            NoCollect,
            CollectSingleLine,
            CollectLoopHeader,
            CollectLoopValues,
        }

        /// <summary>
        /// Converts an input stream of characters into a sequence of <see cref="CifToken"/>s,
        /// properly handling whitespace, comments, quoted strings, semicolon text blocks,
        /// and split logical lines.
        /// </summary>
        private IEnumerable<CifToken> Tokenize(StreamReader reader)
        {
            // buffer holds the token being built. atLineStart turns false at the first character
            // read on a line, whitespace included, so ; and # are special only as the very first
            // character of a line.
            StringBuilder buffer = new();
            bool atLineStart = true;
            int lineNumber = 1;
            int ch;

            while ((ch = reader.Read()) != -1)
            {
                char c = (char)ch;

                // For CRLF the carriage return is skipped and the following line feed ends the
                // line, so the pair counts as one line. A lone carriage return acts as a line
                // break by itself.
                if (c == '\r')
                {
                    // wait to output line break until we've peeked to check for '\n'
                    int next = reader.Peek();
                    if (next == -1 || (char)next != '\n')
                    {
                        if (buffer.Length > 0)
                        {
                            yield return new CifToken(buffer.ToString(), lineNumber);
                            buffer.Clear();
                        }
                        lineNumber++;
                        atLineStart = true;
                    }
                    continue;
                }
                else if (c == '\n')
                {
                    if (buffer.Length > 0)
                    {
                        yield return new CifToken(buffer.ToString(), lineNumber);
                        buffer.Clear();
                    }
                    lineNumber++;
                    atLineStart = true;
                    continue;
                }

                // Comments (# at start of line)
                if (atLineStart && c == '#')
                {
                    // The comment is skipped up to, but not including, the line break, so the
                    // newline branch still flushes and counts the line. A # after leading
                    // whitespace or inside a token is ordinary text.
                    while (reader.Peek() != -1 && reader.Peek() != '\n' && reader.Peek() != '\r')
                    {
                        reader.Read();
                    }
                    atLineStart = false;
                    continue;
                }

                // Multi-line strings (; at start of line)
                if (atLineStart && c == ';')
                {
                    // The token keeps the text right after the opening semicolon and ends at a
                    // semicolon that is the first character of a later line. Line breaks inside
                    // become line feeds: for the lines ";", "abc" and ";" the token is a line
                    // feed, abc, and a line feed. It carries the opening line's number.
                    int sLineNumber = lineNumber;
                    buffer.Clear();

                    bool atLineEnd = false;

                    while ((ch = reader.Read()) != -1)
                    {
                        char cl = (char)ch;
                        if (cl == '\r')
                        {
                            int next = reader.Peek();
                            if (next == -1 || (char)next != '\n')
                            {
                                lineNumber++;
                                atLineEnd = true;
                                buffer.Append('\n');
                            }

                        }
                        else if (cl == '\n')
                        {
                            lineNumber++;
                            atLineEnd = true;
                            buffer.Append(cl);
                        }
                        else
                        {
                            if (atLineEnd && cl == ';')
                            {
                                yield return new CifToken(buffer.ToString(), sLineNumber);
                                buffer.Clear();
                                atLineStart = false;
                                break;
                            }
                            else
                            {
                                atLineEnd = false;
                                buffer.Append(cl);
                            }
                        }
                    }
                    // Characters after the closing semicolon on its line are tokenized normally,
                    // since atLineStart is now false. If the file ended inside the block, the
                    // outer loop stops and the final flush emits the gathered text.
                    continue;
                }

                // Quoted strings
                if (c == '\'' || c == '"')
                {
                    // A quote opens a string only at the start of a token; inside one, as in x'y,
                    // it is a plain character. The quote marks stay in the token text.
                    if (buffer.Length == 0)
                    {
                        char closingQuote = c;
                        int qLineNumber = lineNumber;
                        buffer.Append(c);
                        while ((ch = reader.Read()) != -1)
                        {
                            char qc = (char)ch;

                            // A quoted string never spans lines. A line break before the closing
                            // quote emits the text with a closing quote appended, and a CRLF pair
                            // is consumed whole.
                            if (qc == '\r' || qc == '\n')
                            {
                                buffer.Append(closingQuote);
                                yield return new CifToken(buffer.ToString(), qLineNumber);
                                buffer.Clear();

                                if (qc == '\r' && reader.Peek() == '\n')
                                {
                                    reader.Read();
                                }

                                lineNumber++;
                                atLineStart = true;
                                break;
                            }
                            else
                            {
                                buffer.Append(qc);
                                int next = reader.Peek();
                                // A matching quote closes the string only when followed by
                                // whitespace or end of file, so 'O'Neil' stays one token. The
                                // trailing whitespace is left unread for the outer loop.
                                if (qc == closingQuote && (next == -1 || Char.IsWhiteSpace((char)next)))
                                {
                                    yield return new CifToken(buffer.ToString(), qLineNumber);
                                    buffer.Clear();
                                    atLineStart = false;
                                    break;
                                }
                            }
                        }
                        continue;
                    }
                }

                // Normal characters
                if (Char.IsWhiteSpace(c))
                {
                    if (buffer.Length > 0)
                    {
                        yield return new CifToken(buffer.ToString(), lineNumber);
                        buffer.Clear();
                    }
                    atLineStart = false;
                }
                else
                {
                    buffer.Append(c);
                    atLineStart = false;
                }
            }

            // Emits the last token when the file does not end with a line break. This includes an
            // unclosed quoted string, which gets no closing quote, and an unterminated semicolon
            // block.
            if (buffer.Length > 0)
                yield return new CifToken(buffer.ToString(), lineNumber);
        }
    }
}
