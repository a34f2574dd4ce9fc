#!/usr/bin/env python3
# Stand-in for the movie web sites that Movie411 reads (www.dvdempire.com, images.dvdempire.com,
# www.imdb.com, ia.imdb.com), which can't be reached here. An HTTP server on 127.0.0.1 that the
# program uses as its HTTP proxy; it answers by host and path and builds every page from
# catalogue.json and the request, in the markup that Form1's parsing looks for.
# Usage: python3 stubs/sites.py PORT
import html
import json
import os
import re
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, unquote, urlsplit

HERE = os.path.dirname(os.path.abspath(__file__))
with open(os.path.join(HERE, "catalogue.json"), encoding="utf-8") as f:
    CATALOGUE = json.load(f)


def find(query):
    # Catalogue entries whose title holds every word of the query, quotes dropped
    words = query.replace('"', " ").lower().split()
    return [m for m in CATALOGUE if words and all(w in m["title"].lower() for w in words)]


def by_key(key, value):
    return next((m for m in CATALOGUE if m[key] == value), None)


def page(title, body):
    return "<html>\n<head>\n<title>%s</title>\n</head>\n<body>\n%s\n</body>\n</html>\n" % (html.escape(title), body)


def dvdempire_search(query):
    rows = []
    for n, m in enumerate(find(query), 1):
        link = "/Exec/v4_item.asp?item_id=%s&searchID=%d" % (m["dvdempire"], n)
        rows.append("<tr><td valign='top' align='right'>&nbsp;%d.</td>"
                    "<td><a href='%s'><img src='http://images.dvdempire.com/gen/movies/%s.jpg' border='0'></a></td>"
                    "<td><b><a href='%s'>%s</a> </b><span class='fontsmall2'>(%d)</span></td></tr>"
                    % (n, link, m["dvdempire"], link.replace("&", "&amp;"), html.escape(m["title"]), m["year"]))
    if rows:
        results = "<table>\n%s\n</table>" % "\n".join(rows)
    else:
        results = "<p>Your search for %s returned no results.</p>" % html.escape(query)
    return page("DVD Empire - Search", results + "\n<p>Customer Service Phone #: 1-888-383-1880</p>")


def dvdempire_item(m):
    bullets = lambda names: " ".join("&#149; <a href='/Exec/v4_search_pre.asp'>%s</a>" % html.escape(n) for n in names)
    body = ("<b>Synopsis</b><br>\n%s<br><br>\n"
            "<b>Cast & Crew</b><br>\n"
            "Actors: %s<br>\n"
            "Directors: %s<br><br>\n"
            "<b>Product Information</b><br>\n"
            "Studio: <a href='/Exec/v4_search_pre.asp'>%s</a><br>\n"
            "Release Date: %s<br>\n"
            "Length: %d minutes<br>\n"
            "Rating: %s<br>\n"
            "Genre: %s<br><br>\n"
            "<b>Reviews</b>\n"
            % (html.escape(m["synopsis"]), bullets(a for a, c in m["cast"]), bullets(m["directors"]), html.escape(m["studio"]),
               m["release"], m["length"], m["rating"], ", ".join(m["genres"])))
    return page("DVD Empire - %s" % m["title"], body)


def poster(m, size):
    return "http://ia.imdb.com/media/imdb/posters/%s%s.jpg" % (m["imdb"], size)


def imdb_find(query):
    matches = find(query)
    if not matches:
        return page("IMDb Search", "<p>Search for %s</p>\n<p><b>No Matches.</b></p>" % html.escape(query))
    if len(matches) == 1:
        return imdb_title(matches[0])
    rows = []
    for m in matches:
        photo = ""
        if m["art"]:
            photo = ("<a href=\"/title/%s/\" onClick=\"(new Image()).src='/rg/find-tiny-photo/title/%s/';\">"
                     "<img src=\"%s\" width=\"23\" height=\"32\" border=\"0\"></a>" % (m["imdb"], m["imdb"], poster(m, "t")))
        rows.append("<tr><td>%s</td><td><a href=\"/title/%s/\">%s</a> (%d)</td></tr>"
                    % (photo, m["imdb"], html.escape(m["title"]), m["year"]))
    return page("IMDb Search", "<p><b>Titles (Displaying %d Results)</b>\n<table>\n%s\n</table>\n</p>\n"
                "<p><b>Suggestions For Improving Your Results</b></p>" % (len(rows), "\n".join(rows)))


def imdb_title(m):
    links = lambda names, path: "\n / \n".join("<a href=\"/%s/\">%s</a>" % (path, html.escape(n)) for n in names)
    cast = "\n".join("<tr><td class=\"nm\"><a href=\"/name/\">%s</a></td><td class=\"ddd\"> ... </td><td class=\"char\">%s</td></tr>"
                     % (html.escape(a), html.escape(c)) for a, c in m["cast"])
    body = ("<a href=\"/mymovies/list?pending&amp;add=%s\" onClick=\"return false;\">Add to My Movies</a>\n" % m["imdb"][2:])
    if m["art"]:
        body += "<a name=\"poster\" href=\"/title/%s/\"><img border=\"0\" src=\"%s\" height=\"140\" width=\"95\"></a>\n" % (m["imdb"], poster(m, "m"))
    body += ("<h3>Overview</h3>\n"
             "<h5>Director:</h5>\n%s\n"
             "<h5>Release Date: </h5>\n%d (%s)\n"
             "<h5>Genre:</h5>\n%s\n"
             "<h5>Plot Outline:</h5>\n%s\n"
             "<div class=\"headerinfo\"> <h3>Cast</h3> <small>(Cast overview, first billed only)</small>  </div>\n<table class=\"cast\">\n%s\n</table>\n"
             "<h3>Additional Details</h3>\n"
             "<h5>MPAA: </h5>\nRated %s\n"
             "<h5>Runtime:</h5>\n%d min\n"
             "<h5>Country:</h5>\n%s\n"
             "<h5>Language:</h5>\n%s\n"
             "<h3>FAQ</h3>\n"
             % (links(m["directors"], "name"), m["year"], html.escape(m["country"]), links(m["genres"], "Sections/Genres"),
                html.escape(m["synopsis"]), cast, m["rating"], m["length"], html.escape(m["country"]), html.escape(m["language"])))
    return page("%s (%d)" % (m["title"], m["year"]), body)


def image(name):
    # The art: a blank placeholder image file beside this script
    with open(os.path.join(HERE, name), "rb") as f:
        return f.read()


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        host = (url.hostname or self.headers.get("Host", "").split(":")[0]).lower()
        query = {k: v[0] for k, v in parse_qs(url.query).items()}
        path = unquote(url.path)
        body, kind = None, "text/html"
        name = path.rsplit("/", 1)[-1]
        if host == "www.dvdempire.com" and path == "/Exec/v5_search_item.asp":
            body = dvdempire_search(query.get("string", ""))
        elif host == "www.imdb.com" and path == "/find":
            body = imdb_find(query.get("q", ""))
        elif host == "www.imdb.com" and path.startswith("/title/"):
            m = by_key("imdb", path[7:].strip("/"))
            body = m and imdb_title(m)
        elif host == "www.dvdempire.com" and path == "/Exec/v4_item.asp":
            m = by_key("dvdempire", query.get("item_id"))
            body = m and dvdempire_item(m)
        elif path in ("/res/pm/nophoto_135.gif", "/media/imdb/01/I/37/58/83/10.gif"):
            body, kind = image("nophoto.gif"), "image/gif"
        elif host == "images.dvdempire.com" and path.startswith("/gen/movies/"):
            art = re.fullmatch(r"(\d+)(h|bh)?\.jpg", name)
            m = art and by_key("dvdempire", art.group(1))
            body, kind = m and m["art"] and image("cover.jpg"), "image/jpeg"
        elif host == "ia.imdb.com" and path.startswith("/media/imdb/posters/"):
            m = by_key("imdb", name[:-5]) if name[-5:] in ("t.jpg", "m.jpg") else None
            body, kind = m and m["art"] and image("cover.jpg"), "image/jpeg"
        if not body:
            self.send_error(404)
            return
        data = body.encode("utf-8") if isinstance(body, str) else body
        self.send_response(200)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
