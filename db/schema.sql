-- The holdings that the portfolio page lists: a row per user, segment and company, with the
-- company's last traded price and previous close (empty until a price is known).
CREATE TABLE IF NOT EXISTS holding (
    user_id integer NOT NULL,
    segment_id integer NOT NULL,
    company_name varchar(100) NOT NULL,
    exchange varchar(10) NOT NULL,
    quantity integer NOT NULL,
    average_price numeric(12, 2) NOT NULL,
    last_traded_price numeric(12, 2),
    previous_close numeric(12, 2),
    PRIMARY KEY (user_id, segment_id, company_name, exchange)
);
